/*
 * Scripts the player's movement through level transitions and spawns zombies from a fixed pool of
 * 20 slots. autoPilotScript works as a small state machine over introSequence, exitSequence and
 * demoMode, and steers the player by setting rightButton. Reaching the level end sets up the
 * store, and a later exit sequence fades out and builds the next level. takeDamage applies hits,
 * throws pooled blood through the shell stacks, and on death records scores and starts the death
 * screen. spawnZombies and spawnZombies2 count down separate cooldowns, fill the slot at
 * nextZombie, and scale it with assignZombieValues; advanceNextZombie then moves the cursor to a
 * free slot.
 */
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class Playercontrol : MonoBehaviour
{
    /// <summary>
    /// Only one branch runs per call. introSequence takes priority over exitSequence, and
    /// exitSequence over demoMode, so a demo never runs during a transition. Exit state 2 has no
    /// branch, so after the store is set up autopilot stays idle until something else sets state 3.
    /// </summary>
    public virtual void autoPilotScript()
    {
        if (introSequence == true)
        {
            // The intro holds rightButton until x falls to 0.7 or below, then gives control back
            // by clearing both flags in the same call.
            if (myTransform.position.x > 0.7f)
                rightButton = 1;
            else
            {
                autoPilot = false;
                introSequence = false;
            }
        }
        else if (exitSequence == 1)
        {
            // The threshold is two units past levelEnd in the negative direction; with levelEnd at
            // -50 the press continues while x > -52, then the wiper is shown.
            if (myTransform.position.x > levelEnd.position.x - 2)
                rightButton = 1;
            else if (myTransform.position.x <= levelEnd.position.x - 2)
                wiper.gameObject.active = true;
            // This check runs on every call in state 1, not only after the wiper is shown. Moving
            // exitSequence to 2 makes the block below run exactly once.
            if (wiper.localPosition.x <= 0)
            {
                // Slot 6 of masterHouseList holds the vehicle from generateLevel; the Unity object
                // test skips it when no vehicle spawned or it is already gone.
                if (masterHouseList[6])
                    Object.Destroy(masterHouseList[6].gameObject);
                exitSequence = 2;
                autoPilot = false;
                // The level stops increasing at 99. save runs after the increment, so the stored
                // level is the one about to be played.
                if (level < 99)
                    level++;
                save();
                // generateStore moves levelStart and levelEnd around the store, so state 3 later
                // walks to the store's end point rather than the old level's.
                generateStore();
                levelClearTextRenderer.enabled = false;
                deleteAllZombies();
                // Debris is not destroyed; it is parked at local y = -10 so the same objects can
                // be placed again.
                GameObject[] debris = GameObject.FindGameObjectsWithTag("Debris");
                int i = 0;
                int length = debris.Length;
                while (i < length)
                {
                    Vector3 debrisPosition = debris[i].transform.localPosition;
                    debrisPosition.y = -10;
                    debris[i].transform.localPosition = debrisPosition;
                    i++;
                }
            }
        }
        else if (exitSequence == 3)
        {
            // The fader is switched on and set to fade out only on the first call of state 3;
            // later calls leave the running fade alone.
            if (!fader.active)
            {
                fader.active = true;
                Fadein component = (Fadein) fader.GetComponent(typeof(Fadein));
                component.fadeType = "out";
            }
            if (myTransform.position.x > levelEnd.position.x - 2)
                rightButton = 1;
            else if (myTransform.position.x <= levelEnd.position.x - 2)
            {
                // Progress is saved before the player and camera are moved back to the start, and
                // the AI companion is repositioned only while its script is enabled.
                save();
                Vector3 playerPosition = myTransform.localPosition;
                playerPosition.x = 6.09f;
                myTransform.localPosition = playerPosition;
                Vector3 cameraPosition = cameraTransform.localPosition;
                cameraPosition.x = 0;
                cameraTransform.localPosition = cameraPosition;
                if (AIScript.enabled)
                {
                    Vector3 aiPosition = AITransform.position;
                    aiPosition.x = 8;
                    AITransform.position = aiPosition;
                }
                // Old houses are destroyed before generateLevel builds new ones from the player's
                // reset position, so the two sets never overlap.
                GameObject[] houses = GameObject.FindGameObjectsWithTag("House");
                int i = 0;
                int length = houses.Length;
                while (i < length)
                {
                    Object.Destroy(houses[i]);
                    i++;
                }
                Vector3 storePosition = store.localPosition;
                storePosition.y = -10;
                store.localPosition = storePosition;
                // Setting exitSequence to 0 and introSequence to true hands the next call to the
                // intro walk-in. The fader is reversed to fade in with its timer restarted.
                StartCoroutine_Auto(levelAnnounce());
                generateLevel();
                exitSequence = 0;
                introSequence = true;
                Fadein component = (Fadein) fader.GetComponent(typeof(Fadein));
                component.fadeType = "in";
                component.timer = 0;
                // The spawn cooldowns are reseeded so the first zombies arrive 3.5 to 6 and 5 to 7
                // cooldown units into the new level, rather than carrying over leftovers.
                spawnCooldown = UnityEngine.Random.Range(3.5f, 6f);
                spawnCooldown2 = UnityEngine.Random.Range(5f, 7f);
            }
        }
        else if (demoMode == true)
        {
            // The demo camera animation plays only near the start position and never while weapon
            // 2 is selected.
            if ((myTransform.localPosition.x < 0.6f) && weapon != 2)
                cameraAnimation();
            if (indoors == true)
            {
                // For the first 0.33 s the player is pulled toward the door at a rate of 14 ×
                // deltaTime. After that the player is hidden, set to idle, and the enter animation
                // is turned off.
                houseTimer += Time.deltaTime;
                if (houseTimer <= 0.33f)
                    myTransform.position = Vector3.Lerp(myTransform.position, door.position, 14 * Time.deltaTime);
                else if (houseTimer >= 0.33f)
                {
                    myRenderer.enabled = false;
                    myAnimation.Play("idle" + animset);
                    enterAnim.enabled = false;
                }
                // Jumping houseTimer to 5 closes the window from 1.4 to 5, so the texture swap and
                // lootHouse run once per house visit.
                if ((houseTimer >= 1.4f) && (houseTimer < 5f))
                {
                    houseTimer = 5f;
                    HouseScript houseScript = (HouseScript) doorAnim.gameObject.GetComponent(typeof(HouseScript));
                    doorAnim.gameObject.transform.Find("houseGeo").renderer.material.mainTexture = houseScript.altTexture;
                    lootHouse(houseScript);
                }
            }
        }
    }

    public virtual IEnumerator levelAnnounce()
    {
        return new LevelAnnounceGenerator(this).GetEnumerator();
    }

    /// <summary>
    /// Hides the level text three seconds after it is started, independent of levelAnnounce.
    /// </summary>
    public virtual IEnumerator HideLevelAnnounce()
    {
        yield return new WaitForSeconds(3f);
        levelTextRenderer.enabled = false;
    }

    /// <summary>
    /// Destroys go after delay seconds; the caller keeps no handle, so the wait cannot be cancelled
    /// from here.
    /// </summary>
    public virtual IEnumerator destroyAfterTimer(GameObject go, float delay)
    {
        yield return new WaitForSeconds(delay);
        Object.Destroy(go);
    }

    /// <summary>
    /// Damage is scaled by damageIntake and rounded with Mathf.RoundToInt, which rounds halves to
    /// even: 15 × 0.5 = 7.5 gives 8. godMode skips only the subtraction; sounds, blood and the
    /// death check still run.
    /// </summary>
    public virtual void takeDamage(int howMuchDamage)
    {
        int i = 0;
        Transform blood = null;
        float scale = 0;
        if (!godMode)
            health -= Mathf.RoundToInt(howMuchDamage * damageIntake);
        // Back-to-back hits alternate between two audio sources, each with its own random pitch
        // from 0.9 to 1.1.
        if (soundToggler2 == 0)
        {
            soundToggler2 = 1;
            punchSound1.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            punchSound1.Play();
        }
        else
        {
            punchSound2.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            punchSound2.Play();
            soundToggler2 = 0;
        }
        if (health > 0)
        {
            pingAnim.normalizedTime = 0;
            myAnimation.Play("ping" + animset);
            // The loop runs for i = 1 and 2, giving two blood splats per surviving hit.
            for (i = 1; i < 3; i++)
            {
                // Splats are borrowed from the depot children blood1 to blood15 in turn. Each
                // splat pushes one entry onto each of the five shell stacks, so those stacks grow
                // together.
                blood = shellCasingDepot.Find("blood" + whichBlood);
                blood.position = myTransform.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f),
                    UnityEngine.Random.Range(0.3f, 1f), 0);
                Vector3 bloodAngles = blood.localEulerAngles;
                bloodAngles.z = UnityEngine.Random.Range(0f, 360f);
                blood.localEulerAngles = bloodAngles;
                scale = UnityEngine.Random.Range(0.6f, 1.7f);
                blood.localScale = new Vector3(scale, scale, scale);
                whichBlood++;
                if (whichBlood > 15)
                    whichBlood = 1;
                shells.Push(blood);
                shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f));
                shellsY.Push(UnityEngine.Random.Range(6.1f, 12.2f));
                shellsSpin.Push(777);
                shellsMaterial.Push(4);
            }
        }
        else
        {
            // At zero lives the saved level is reset and the per-difficulty records are raised.
            // Difficulty 2 uses the unsuffixed keys, which matches mainMenuScores. Otherwise the
            // remaining lives, weapon and full health are stored for the retry.
            lives--;
            if (lives == 0)
            {
                PlayerPrefs.SetInt("level", 0);
                if (difficulty == 2)
                {
                    if (PlayerPrefs.GetInt("recordKills") < zombiesKilled)
                        PlayerPrefs.SetInt("recordKills", zombiesKilled);
                    if (PlayerPrefs.GetInt("recordLevel") < level)
                        PlayerPrefs.SetInt("recordLevel", level);
                }
                else if (difficulty == 3)
                {
                    if (PlayerPrefs.GetInt("recordKillsHard") < zombiesKilled)
                        PlayerPrefs.SetInt("recordKillsHard", zombiesKilled);
                    if (PlayerPrefs.GetInt("recordLevelHard") < level)
                        PlayerPrefs.SetInt("recordLevelHard", level);
                }
                else if (difficulty == 1)
                {
                    if (PlayerPrefs.GetInt("recordKillsEasy") < zombiesKilled)
                        PlayerPrefs.SetInt("recordKillsEasy", zombiesKilled);
                    if (PlayerPrefs.GetInt("recordLevelEasy") < level)
                        PlayerPrefs.SetInt("recordLevelEasy", level);
                }
            }
            else
            {
                PlayerPrefs.SetInt("lives", lives);
                PlayerPrefs.SetInt("lastWeapon", weapon);
                PlayerPrefs.SetInt("health", 100);
            }
            // The death effects reuse zombieHeadshot at head height, then stop the music and melee
            // and start the death screen coroutine.
            zombieHeadshot(myTransform.position + new Vector3(0f, 1.5f, 0f), 0f);
            myRenderer.material.mainTexture = deadTexture;
            myAnimation["death"].normalizedTime = 0;
            myAnimation.Play("death", PlayMode.StopAll);
            playerDeathSound.Play();
            audio.Stop();
            meleeWeaponRenderer.enabled = false;
            meleeing = false;
            StartCoroutine_Auto(createDeathScreen());
        }
    }

    public virtual IEnumerator createDeathScreen()
    {
        return new DeathScreenGenerator(this).GetEnumerator();
    }

    public virtual IEnumerator demo()
    {
        return new DemoGenerator(this).GetEnumerator();
    }

    /// <summary>
    /// The cleanup is shared with restartLevel. This version also parks and disables the AI and
    /// swaps from the game camera and fader to the menu ones before selecting weapon 1.
    /// </summary>
    public virtual void returnToMenu()
    {
        myTransform.position = new Vector3(6.093491f, 0, 0);
        cameraTransform.position = new Vector3(0f, 0.8321476f, 24.37534f);
        deleteAllZombies();
        GameObject[] debris = GameObject.FindGameObjectsWithTag("Debris");
        int i = 0;
        int length = debris.Length;
        while (i < length)
        {
            Vector3 debrisPosition = debris[i].transform.localPosition;
            debrisPosition.y = -10;
            debris[i].transform.localPosition = debrisPosition;
            i++;
        }
        GameObject[] houses = GameObject.FindGameObjectsWithTag("House");
        int j = 0;
        int houseCount = houses.Length;
        while (j < houseCount)
        {
            Object.Destroy(houses[j]);
            j++;
        }
        AIScript.enabled = false;
        Vector3 aiPosition = AITransform.position;
        aiPosition.y = -10;
        AITransform.position = aiPosition;
        menuCamera.active = true;
        cameraTransform.gameObject.active = false;
        // The listeners are swapped as a pair so only one AudioListener stays enabled at a time.
        myListener.enabled = false;
        menuListener.enabled = true;
        Fadein component = (Fadein) fader.GetComponent(typeof(Fadein));
        component.fadeType = "in";
        component.timer = 0;
        fader.active = false;
        component = (Fadein) menuFader.GetComponent(typeof(Fadein));
        component.fadeType = "in";
        component.timer = 0;
        menuFader.active = true;
        menuScript.timer = 0;
        weaponSwap(1);
        gameActive = false;
    }

    /// <summary>
    /// This does the same cleanup as returnToMenu but keeps the game camera, fades back in and
    /// calls gameStart. Music restarts only when the musicOption preference is 1.
    /// </summary>
    public virtual void restartLevel()
    {
        myTransform.position = new Vector3(6.093491f, 0, 0);
        cameraTransform.position = new Vector3(0f, 0.8321476f, 24.37534f);
        deleteAllZombies();
        GameObject[] debris = GameObject.FindGameObjectsWithTag("Debris");
        int i = 0;
        int length = debris.Length;
        while (i < length)
        {
            Vector3 debrisPosition = debris[i].transform.localPosition;
            debrisPosition.y = -10;
            debris[i].transform.localPosition = debrisPosition;
            i++;
        }
        GameObject[] houses = GameObject.FindGameObjectsWithTag("House");
        int j = 0;
        int houseCount = houses.Length;
        while (j < houseCount)
        {
            Object.Destroy(houses[j]);
            j++;
        }
        Fadein component = (Fadein) fader.GetComponent(typeof(Fadein));
        component.fadeType = "in";
        component.timer = 0;
        fader.active = true;
        gameActive = false;
        gameStart();
        if (PlayerPrefs.GetInt("musicOption") == 1)
            audio.Play();
    }

    /// <summary>
    /// The cursor steps once around the 20-slot ring, so 19 wraps to 0. If that slot is in use, a
    /// scan from 0 takes the lowest free index; setting i to 20 and then incrementing it ends the
    /// loop. With every slot busy, the cursor stays on an occupied slot and the spawners skip
    /// spawning.
    /// </summary>
    public virtual void advanceNextZombie()
    {
        int i = 0;
        nextZombie++;
        if (nextZombie == 20)
            nextZombie = 0;
        if (zombieScripts[nextZombie].enabled == true)
        {
            i = 0;
            while (i <= 19)
            {
                if (!zombieScripts[i].enabled)
                {
                    nextZombie = i;
                    i = 20;
                }
                i++;
            }
        }
    }

    /// <summary>
    /// This is the left-side spawner. It returns at 20 live zombies. Its cooldown drops by
    /// deltaTime outdoors or while driving, and by deltaTime × hidingBonus when indoors on foot.
    /// </summary>
    public virtual void spawnZombies()
    {
        if (zombieList.Length >= 20) return;
        if (!indoors && !driving)
            spawnCooldown -= Time.deltaTime;
        else if (driving)
            spawnCooldown -= Time.deltaTime;
        else
            spawnCooldown -= Time.deltaTime * hidingBonus;

        if (!(spawnCooldown <= 0)) return;
        // The underground branch runs only when the second roll (0–1.5) is at most
        // undergroundZombies and, on foot, the first roll (0–1) is too. With 0.3 on foot that is
        // 0.3 × 0.2 = 6%; while driving it is 20%.
        if (!(UnityEngine.Random.Range(0f, 1f) <= undergroundZombies) && !driving ||
            !(UnityEngine.Random.Range(0f, 1.5f) <= undergroundZombies))
        {
            // If the cursor slot is busy, nothing spawns and the cooldown stays at or below zero,
            // so the next call tries again after the cursor advances.
            if (!zombieScripts[nextZombie].enabled)
            {
                zombieScripts[nextZombie].enabled = true;
                zombiePen[nextZombie].position = myTransform.position + new Vector3(-4.5f, -0.015f, 0.17f);
                Vector3 zombieScale = zombiePen[nextZombie].localScale;
                zombieScale.x = -1;
                zombiePen[nextZombie].localScale = zombieScale;
                zombieScripts[nextZombie].underground = false;
                zombieAnims[nextZombie].Play("walk");
                zombieObjects[nextZombie].tag = "Zombie";
                assignZombieValues(nextZombie);
                // The base delay is maxSpawnDelay − level × rate, clamped to between min and max ×
                // (1 + range). A random cut of up to base × range is taken off, then the result is
                // clamped to [min, max]. For example, with max 4, min 1, rate 0.1, range 0.25 and
                // level 10, the base is 3 and the delay is 2.25 to 3.
                spawnCooldown =
                    Mathf.Clamp(
                        Mathf.Clamp(maxSpawnDelay - level * spawnRateIncreasePerLevel, minSpawnDelay,
                            maxSpawnDelay + maxSpawnDelay * spawnRateRandomRange) +
                        UnityEngine.Random.Range(
                            -Mathf.Clamp(maxSpawnDelay - level * spawnRateIncreasePerLevel, minSpawnDelay,
                                maxSpawnDelay + maxSpawnDelay * spawnRateRandomRange) * spawnRateRandomRange, 0f),
                        minSpawnDelay, maxSpawnDelay);
                // While driving, the formula is replaced by a short 0.22 to 0.5 delay.
                if (driving)
                    spawnCooldown = UnityEngine.Random.Range(0.22f, 0.5f);
            }
            advanceNextZombie();
            updateZombieList();
        }
        else
        {
            if (!zombieScripts[nextZombie].enabled)
            {
                zombieScripts[nextZombie].enabled = true;
                // Underground zombies rise between minimumUndergroundDistance and 3.5 units behind
                // the player on foot, or 5.2 to 7.2 units behind while driving.
                if (!driving)
                    zombiePen[nextZombie].position = myTransform.position +
                                                     new Vector3(
                                                         UnityEngine.Random.Range(minimumUndergroundDistance, 3.5f) *
                                                         -1, -0.015f, 0.17f);
                else
                    zombiePen[nextZombie].position = myTransform.position +
                                                     new Vector3(
                                                         UnityEngine.Random.Range(5.2f, 7.2f) * -1, -0.015f, 0.17f);
                Vector3 zombieScale = zombiePen[nextZombie].localScale;
                zombieScale.x = -1;
                zombiePen[nextZombie].localScale = zombieScale;
                zombieAnims[nextZombie]["emerge"].normalizedTime = 0;
                zombieAnims[nextZombie].Play("walk");
                zombieAnims[nextZombie].Play("emerge");
                zombieScripts[nextZombie].underground = true;
                zombieObjects[nextZombie].tag = "Zombie";
                // The dirt effect comes from a four-slot ring, and hideDirt parks each one after
                // three seconds.
                dirtList[whichDirt].position =
                    zombiePen[nextZombie].position + new Vector3(0, 0f, 0.07f);
                dirtAnimList[whichDirt].Play();
                StartCoroutine_Auto(hideDirt(whichDirt));
                whichDirt++;
                if (whichDirt > 3)
                    whichDirt = 0;
                emergeSound.pitch = UnityEngine.Random.Range(0.9f, 1.2f);
                emergeSound.Play();
                assignZombieValues(nextZombie);
                spawnCooldown =
                    Mathf.Clamp(
                        Mathf.Clamp(maxSpawnDelay - level * spawnRateIncreasePerLevel, minSpawnDelay,
                            maxSpawnDelay + maxSpawnDelay * spawnRateRandomRange) +
                        UnityEngine.Random.Range(
                            -Mathf.Clamp(maxSpawnDelay - level * spawnRateIncreasePerLevel, minSpawnDelay,
                                maxSpawnDelay + maxSpawnDelay * spawnRateRandomRange) * spawnRateRandomRange, 0f),
                        minSpawnDelay, maxSpawnDelay);
                if (driving)
                    spawnCooldown = UnityEngine.Random.Range(0.22f, 0.5f);
            }
            advanceNextZombie();
            updateZombieList();
        }
    }

    /// <summary>
    /// Speed is (minSpeed + level × increase) times a random factor within ±speedRandomRange. The
    /// walk clip speed is moveSpeed / 0.8 so the stride matches the movement. Cash is clamped to 1
    /// to 40 before a ± random share; base 15 with range 0.2 gives 12 to 18.
    /// </summary>
    public virtual void assignZombieValues(int theZombie)
    {
        zombieScripts[theZombie].moveSpeed =
            (minSpeed + level * speedIncreasePerLevel) *
            UnityEngine.Random.Range(1f - speedRandomRange, 1f + speedRandomRange);
        zombieAnims[theZombie]["walk"].speed = zombieScripts[theZombie].moveSpeed / 0.8f;
        zombieScripts[theZombie].cashValue = (Mathf.Clamp(minValue + level * valueIncreasePerLevel, 1, 40) +
                                              Mathf.RoundToInt(UnityEngine.Random.Range(
                                                  -Mathf.Clamp(minValue + level * valueIncreasePerLevel, 1, 40) *
                                                  valueRandomRange,
                                                  Mathf.Clamp(minValue + level * valueIncreasePerLevel, 1, 40) *
                                                  valueRandomRange)));
        // Health uses the same pattern without a clamp, and the sum is truncated to int.
        zombieScripts[theZombie].health = (int) (minHealth + level * healthIncreasePerLevel +
                                                 Mathf.RoundToInt(
                                                     UnityEngine.Random.Range(
                                                         -(minHealth + level * healthIncreasePerLevel) *
                                                         healthRandomRange,
                                                         (minHealth + level * healthIncreasePerLevel) *
                                                         healthRandomRange)));
        zombieScripts[theZombie].attackPower = minAttack + Mathf.RoundToInt(level * attackIncreasePerLevel);
        // The type roll is an integer from 0 to 100. The bound tables are read at level / 5
        // clamped to 0–4, so levels 0–4 use entry 0 and level 20 and above use entry 4.
        zombieTypeRoll = UnityEngine.Random.Range(0, 101);
        zombieTypeHighBound = fastZombieTable[Mathf.Clamp(level / 5, 0, 4)];
        zombieTypeLowBound = slowZombieTable[Mathf.Clamp(level / 5, 0, 4)];
        // A roll below the slow bound gives a slow zombie with 4× attack, health and cash and 0.4×
        // speed. The walk clip speed is recomputed after the speed change.
        if (zombieTypeRoll < zombieTypeLowBound)
        {
            zombieScripts[theZombie].attackPower = zombieScripts[theZombie].attackPower * 4;
            zombieScripts[theZombie].health = zombieScripts[theZombie].health * 4;
            zombieScripts[theZombie].moveSpeed = zombieScripts[theZombie].moveSpeed * 0.4f;
            zombieAnims[theZombie]["walk"].speed = zombieScripts[theZombie].moveSpeed / 0.8f;
            zombieScripts[theZombie].cashValue = zombieScripts[theZombie].cashValue * 4;
            zombieScripts[theZombie].normalTexture = zombieTextureSlow1;
            zombieScripts[theZombie].decapTexture = zombieTextureSlow2;
            zombieScripts[theZombie].textureInit();
        }
        else if (zombieTypeRoll > zombieTypeHighBound)
        {
            zombieScripts[theZombie].health = (int) (zombieScripts[theZombie].health * 0.3f);
            zombieScripts[theZombie].moveSpeed = zombieScripts[theZombie].moveSpeed * 3f;
            zombieAnims[theZombie]["walk"].speed = zombieScripts[theZombie].moveSpeed / 0.8f;
            zombieScripts[theZombie].cashValue = (int) (zombieScripts[theZombie].cashValue * 1.6f);
            zombieScripts[theZombie].normalTexture = zombieTextureFast1;
            zombieScripts[theZombie].decapTexture = zombieTextureFast2;
            zombieScripts[theZombie].textureInit();
        }
        else
        {
            zombieScripts[theZombie].normalTexture = zombieTextureNormal1;
            zombieScripts[theZombie].decapTexture = zombieTextureNormal2;
            zombieScripts[theZombie].textureInit();
        }
    }

    /// <summary>
    /// This is the right-side counterpart. Its cooldown runs at full rate outdoors, at the
    /// hidingBonus rate indoors on foot, and does not run indoors while driving. It uses a single
    /// underground roll and has no driving override.
    /// </summary>
    public virtual void spawnZombies2()
    {
        if (zombieList.Length >= 20) return;
        if (!indoors)
            spawnCooldown2 -= Time.deltaTime;
        else if (!driving)
            spawnCooldown2 -= Time.deltaTime * hidingBonus;

        if (!(spawnCooldown2 <= 0)) return;
        if (!(UnityEngine.Random.Range(0f, 1f) <= undergroundZombies))
        {
            if (!zombieScripts[nextZombie].enabled)
            {
                zombieScripts[nextZombie].enabled = true;
                // Zombies enter from the +x side, facing the other way from the left spawner
                // through scale.x = 1.
                zombiePen[nextZombie].position = myTransform.position + new Vector3(4.5f, -0.015f, 0.17f);
                Vector3 zombieScale = zombiePen[nextZombie].localScale;
                zombieScale.x = 1;
                zombiePen[nextZombie].localScale = zombieScale;
                zombieScripts[nextZombie].underground = false;
                zombieAnims[nextZombie].Play("walk");
                zombieObjects[nextZombie].tag = "Zombie";
                assignZombieValues(nextZombie);
                // This is the same delay formula as spawnZombies, but multiplied by rightLeftBias
                // before the final clamp to [min, max], which weights this side's spawn rate
                // against the left side.
                spawnCooldown2 =
                    Mathf.Clamp(
                        (Mathf.Clamp(maxSpawnDelay - level * spawnRateIncreasePerLevel, minSpawnDelay,
                             maxSpawnDelay + maxSpawnDelay * spawnRateRandomRange) +
                         UnityEngine.Random.Range(
                             -Mathf.Clamp(maxSpawnDelay - level * spawnRateIncreasePerLevel, minSpawnDelay,
                                 maxSpawnDelay + maxSpawnDelay * spawnRateRandomRange) * spawnRateRandomRange, 0f)) *
                        rightLeftBias, minSpawnDelay, maxSpawnDelay);
            }
            advanceNextZombie();
            updateZombieList();
        }
        else
        {
            if (!zombieScripts[nextZombie].enabled)
            {
                zombieScripts[nextZombie].enabled = true;
                zombiePen[nextZombie].position = myTransform.position +
                                                 new Vector3(
                                                     UnityEngine.Random.Range(minimumUndergroundDistance, 3.5f) * 1,
                                                     -0.015f, 0.17f);
                Vector3 zombieScale = zombiePen[nextZombie].localScale;
                zombieScale.x = 1;
                zombiePen[nextZombie].localScale = zombieScale;
                zombieAnims[nextZombie]["emerge"].normalizedTime = 0;
                zombieAnims[nextZombie].Play("walk");
                zombieAnims[nextZombie].Play("emerge");
                zombieScripts[nextZombie].underground = true;
                zombieObjects[nextZombie].tag = "Zombie";
                dirtList[whichDirt].position =
                    zombiePen[nextZombie].position + new Vector3(0, 0f, 0.07f);
                dirtAnimList[whichDirt].Play();
                StartCoroutine_Auto(hideDirt(whichDirt));
                whichDirt++;
                if (whichDirt > 3)
                    whichDirt = 0;
                emergeSound.pitch = UnityEngine.Random.Range(0.9f, 1.2f);
                emergeSound.Play();
                assignZombieValues(nextZombie);
                spawnCooldown2 =
                    Mathf.Clamp(
                        (Mathf.Clamp(maxSpawnDelay - level * spawnRateIncreasePerLevel, minSpawnDelay,
                             maxSpawnDelay + maxSpawnDelay * spawnRateRandomRange) +
                         UnityEngine.Random.Range(
                             -Mathf.Clamp(maxSpawnDelay - level * spawnRateIncreasePerLevel, minSpawnDelay,
                                 maxSpawnDelay + maxSpawnDelay * spawnRateRandomRange) * spawnRateRandomRange, 0f)) *
                        rightLeftBias, minSpawnDelay, maxSpawnDelay);
            }
            advanceNextZombie();
            updateZombieList();
        }
    }

    /// <summary>
    /// Parks the dirt slot below the scene after three seconds. Dirt is not destroyed, so the ring
    /// slot can be placed again.
    /// </summary>
    public virtual IEnumerator hideDirt(int theDirt)
    {
        yield return new WaitForSeconds(3f);
        Vector3 dirtPosition = dirtList[theDirt].localPosition;
        dirtPosition.y = -10;
        dirtList[theDirt].localPosition = dirtPosition;
    }
}
