/*
 * Drives the player's gore burst, heads-up display and weapon and loot handling, all by moving,
 * scaling and re-texturing existing scene objects found by name rather than creating new ones; the
 * one exception is the loot icon. Gore pieces are taken from a fixed pool under shellCasingDepot
 * and queued with their launch values onto parallel collections that the shell-casing motion code
 * reads. The health, cash and ammo displays redraw only when the shown value differs from the
 * stored one. Setting ammoDisplayed to -1 forces a redraw, which weaponSwap and lootHouse rely on.
 * lootHouse spawns a single floating icon, and animateLootIcons moves it each frame and destroys
 * it.
 */
using UnityEngine;

public partial class Playercontrol : MonoBehaviour
{

//  --------------------------------------------
    public virtual void chainsawDeath(Vector3 whatPosition, float whatDirection) {
    // Reused for every body part below; each part is an existing pooled object looked up by name,
    // so nothing is instantiated here.
    Transform gorePiece;

    //Brains
    gorePiece = shellCasingDepot.Find("brains" + whichBrain);
    // Jitter of up to 0.2 horizontally and 0.4 vertically around the hit point keeps the pieces
    // from stacking exactly.
    gorePiece.position = whatPosition + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, 0.4f), 0);
    Vector3 pieceAngles = gorePiece.localEulerAngles;
    pieceAngles.z = Random.Range(0f, 360f);
    gorePiece.localEulerAngles = pieceAngles;
    float pieceScale = Random.Range(1.3f, 1.4f);
    gorePiece.localScale = new Vector3(pieceScale, pieceScale, pieceScale);
    // Pool indices cycle from 1 to 5: with whichBrain at 5 this call uses brains5 and then wraps
    // to 1, so a sixth burst pulls brains1 back from wherever it landed.
    whichBrain += 1;
    if (whichBrain > 5) {
    whichBrain = 1;
    }
    // Each piece pushes exactly one entry onto shells, shellsX, shellsY, shellsSpin and
    // shellsMaterial, in the same order, so entries at the same depth describe the same piece;
    // adding a push to only some of them would misalign every later piece.
    shells.Push(gorePiece); //add it to the list
    // whatDirection is added to the random horizontal launch, which biases the whole burst toward
    // one side.
    shellsX.Push(Random.Range(-2.2f, 2.2f) + whatDirection);
    shellsY.Push(Random.Range(1.1f, 8.2f));
    shellsSpin.Push(Random.Range(-3.2f, 3.3f));
    shellsMaterial.Push(2);

    //Eyeballs
    gorePiece = shellCasingDepot.Find("eyeball" + whichEyeball);
    gorePiece.position = whatPosition + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, 0.4f), 0);
    pieceAngles = gorePiece.localEulerAngles;
    pieceAngles.z = Random.Range(0f, 360f);
    gorePiece.localEulerAngles = pieceAngles;
    pieceScale = Random.Range(1.7f, 1.7f);
    gorePiece.localScale = new Vector3(pieceScale, pieceScale, pieceScale);
    whichEyeball += 1;
    if (whichEyeball > 5) {
    whichEyeball = 1;
    }
    shells.Push(gorePiece); //add it to the list
    shellsX.Push(Random.Range(-4.2f, 4.2f) + whatDirection);
    shellsY.Push(Random.Range(1.1f, 8.2f));
    shellsSpin.Push(Random.Range(-3.2f, -1.3f));
    shellsMaterial.Push(2);

    //Spleens
    gorePiece = shellCasingDepot.Find("spleen" + whichSpleen);
    gorePiece.position = whatPosition + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, 0.4f), 0);
    Vector3 whichSpleenAngles = gorePiece.localEulerAngles;
    whichSpleenAngles.z = Random.Range(0f, 360f);
    gorePiece.localEulerAngles = whichSpleenAngles;
    float whichSpleenSX = Random.Range(1.1f, 1.5f);
    gorePiece.localScale = new Vector3(whichSpleenSX, whichSpleenSX, whichSpleenSX);
    whichSpleen += 1;
    if (whichSpleen > 5) {
    whichSpleen = 1;
    }
    shells.Push(gorePiece); //add it to the list
    shellsX.Push(Random.Range(0.2f, 3.2f) + whatDirection);
    shellsY.Push(Random.Range(1.1f, 8.2f));
    shellsSpin.Push(Random.Range(-1.2f, -1.3f));
    shellsMaterial.Push(5);

    //Spleens2
    gorePiece = shellCasingDepot.Find("spleen" + whichSpleen);
    gorePiece.position = whatPosition + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, 0.4f), 0);
    Vector3 whichSpleen2Angles = gorePiece.localEulerAngles;
    whichSpleen2Angles.z = Random.Range(0f, 360f);
    gorePiece.localEulerAngles = whichSpleen2Angles;
    float whichSpleen2SX = Random.Range(1.1f, 1.4f);
    gorePiece.localScale = new Vector3(whichSpleen2SX, whichSpleen2SX, whichSpleen2SX);
    whichSpleen += 1;
    if (whichSpleen > 5) {
    whichSpleen = 1;
    }
    shells.Push(gorePiece); //add it to the list
    shellsX.Push(Random.Range(-3.2f, -0.2f) + whatDirection);
    shellsY.Push(Random.Range(1.1f, 8.2f));
    shellsSpin.Push(Random.Range(-1.2f, -1.3f));
    shellsMaterial.Push(5);

    //Blood
    for (int ii = 1; ii < 4; ii++) {
    gorePiece = shellCasingDepot.Find("blood" + whichBlood);
    gorePiece.position = whatPosition + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, 0.4f), 0);
    Vector3 whichBloodAngles = gorePiece.localEulerAngles;
    whichBloodAngles.z = Random.Range(0f, 360f);
    gorePiece.localEulerAngles = whichBloodAngles;
    float whichBloodSX = Random.Range(0.8f, 1.9f) ;
    gorePiece.localScale = new Vector3(whichBloodSX, whichBloodSX, whichBloodSX);
    whichBlood += 1;
    // Blood is the only pool here with 15 slots instead of 5.
    if (whichBlood > 15) {
    whichBlood = 1;
    }
    shells.Push(gorePiece); //add it to the list
    shellsX.Push(Random.Range(-4.2f, 4.2f) + whatDirection);
    shellsY.Push(Random.Range(1.1f, 8.2f));
    shellsSpin.Push(777);
    shellsMaterial.Push(4);
    }

    //Organ
    for (int jj = 1; jj < 3; jj++) {
    gorePiece = shellCasingDepot.Find("organ" + whichOrgan);
    gorePiece.position = whatPosition + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, 0.4f), 0);
    Vector3 whichOrganAngles = gorePiece.localEulerAngles;
    whichOrganAngles.z = Random.Range(0f, 360f);
    gorePiece.localEulerAngles = whichOrganAngles;
    float whichOrganSX = Random.Range(1.4f, 1.9f) ;
    gorePiece.localScale = new Vector3(whichOrganSX, whichOrganSX, whichOrganSX);
    whichOrgan += 1;
    if (whichOrgan > 5) {
    whichOrgan = 1;
    }
    shells.Push(gorePiece); //add it to the list
    shellsX.Push(Random.Range(-4.2f, 4.2f) + whatDirection);
    shellsY.Push(Random.Range(1.1f, 8.2f));
    shellsSpin.Push(Random.Range(-3.2f, -1.3f));
    shellsMaterial.Push(2);
    }

    //Limb
    for (int kk = 1; kk < 2; kk++) {
    gorePiece = shellCasingDepot.Find("limb" + whichLimb);
    gorePiece.position = whatPosition + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, 0.4f), 0);
    Vector3 whichLimbAngles = gorePiece.localEulerAngles;
    whichLimbAngles.z = Random.Range(0f, 360f);
    gorePiece.localEulerAngles = whichLimbAngles;
    float whichLimbSX = Random.Range(1f, 1.3f) ;
    gorePiece.localScale = new Vector3(whichLimbSX, whichLimbSX, whichLimbSX);
    whichLimb += 1;
    if (whichLimb > 5) {
    whichLimb = 1;
    }
    shells.Push(gorePiece); //add it to the list
    shellsX.Push(Random.Range(-4.2f, 4.2f) + whatDirection);
    shellsY.Push(Random.Range(1.1f, 8.2f));
    shellsSpin.Push(Random.Range(-3.2f, -1.3f));
    shellsMaterial.Push(3);
    }
    }

    /// <summary>
    /// Meant to be called repeatedly; the bar scaling work is skipped until health differs from
    /// lastDisplayedHealth.
    /// </summary>
    public virtual void healthBar() {
    if (!(health == lastDisplayedHealth)) {
    // The cast to float prevents integer division; for example, health 30 with maxHealth 60 gives
    // a fraction of 0.5, so both bars are scaled to half width on x.
    float healthFraction = (float)health / maxHealth;
    Vector3 healthBar1Scale = healthBar1.localScale;
    healthBar1Scale.x = healthFraction;
    healthBar1.localScale = healthBar1Scale;
    Vector3 healthBar2Scale = healthBar2.localScale;
    healthBar2Scale.x = healthFraction;
    healthBar2.localScale = healthBar2Scale;
    lastDisplayedHealth = health;
    // Starts a 0.6-second flash timer, counted down by Time.deltaTime below.
    healthBarFlash = 0.6f;
    }
    Vector3 healthBar2Position = healthBar2.localPosition;
    if (healthBarFlash > 0) {
    healthBarFlash -= Time.deltaTime;
    // While the timer runs, each call swaps healthBar2 between y 1 and y -0.5762576, so the flash
    // alternates on every call. Both tests are exact float comparisons, so a bar sitting at any
    // other y is left where it is.
    if (healthBar2Position.y == 1) {
    healthBar2Position.y = -0.5762576f;
    healthBar2.localPosition = healthBar2Position;
    }
    else if (healthBar2Position.y == -0.5762576f) {
    healthBar2Position.y = 1;
    healthBar2.localPosition = healthBar2Position;
    }
    }
    else if (!(healthBar2Position.y == 1)) {
    healthBar2Position.y = 1;
    healthBar2.localPosition = healthBar2Position;
    }
    }

    /// <summary>
    /// Redraws only when cash differs from cashDisplayed, by moving pre-made digit objects into
    /// marker slots.
    /// </summary>
    public virtual void cashDisplay() {
    int ii = 0;
    if (cashDisplayed != cash) {
    // Digits placed on the previous redraw are parked at local y 3 before the new ones are placed.
    foreach (Transform lud in lastUsedDigits) {
        Vector3 ludPosition = lud.localPosition;
        ludPosition.y = 3;
        lud.localPosition = ludPosition;
    }
    lastUsedDigits.Clear();
    // The limits are written back into cash itself, so the player's cash is clamped to 0..9999
    // here, not just its display.
    if (cash > 9999) {
    cash = 9999;
    }
    else if (cash < 0) {
    cash = 0;
    }
    cashDisplayed = cash;
    cashString = cash.ToString();
    ii = cashString.Length - 1;
    // Walks from the last character (ones) to the first, numbering slots from the right. For cash
    // 250 this places cash01 at cashmarker1, cash52 at cashmarker2 and cash23 at cashmarker3. Each
    // slot has its own object per digit value, so a repeated digit in two slots uses two different
    // transforms.
    while (ii >= 0) {
    Transform digitChosen = UI.Find("cash" + cashString[ii] + (cashString.Length - ii));
    digitChosen.position = UI.Find("corner_topRight/cashmarker" + (cashString.Length - ii)).position;
    lastUsedDigits.Push(digitChosen);
    ii -= 1;
    }
    // The dollar sign goes one marker past the highest digit; for 250 that is cashmarker4.
    dollarSign.position = UI.Find("corner_topRight/cashmarker" + (cashString.Length + 1)).position;

    }
    }

    public virtual void ammoDisplay() {  
    // Copies the ammo of the current weapon into currentWeaponAmmo. If weapon is outside 1..5, the
    // previous value is kept.
    if (weapon == 1) {
    currentWeaponAmmo = pistolAmmo;
    }
    else if (weapon == 2) {
    currentWeaponAmmo = shotgunAmmo;
    }
    else if (weapon == 3) {
    currentWeaponAmmo = automaticAmmo;
    }
    else if (weapon == 4) {
    currentWeaponAmmo = explosiveAmmo;
    }
    else if (weapon == 5) {
    currentWeaponAmmo = sustainedAmmo;
    }
    int ii = 0;
    // Skipped while the count is unchanged; weaponSwap sets ammoDisplayed to -1 so this branch
    // always runs after a swap.
    if (ammoDisplayed != currentWeaponAmmo) {             
    foreach (Transform ammoUD in lastUsedAmmoDigits) {
        Vector3 ammoUDPosition = ammoUD.localPosition;
        ammoUDPosition.y = 3;
        ammoUD.localPosition = ammoUDPosition;
    }
    lastUsedAmmoDigits.Clear();
    // Only currentWeaponAmmo is clamped to 0..999; the per-weapon ammo field it was copied from is
    // left unchanged.
    if (currentWeaponAmmo > 999) {
    currentWeaponAmmo = 999;
    }
    else if (currentWeaponAmmo < 0) {
    currentWeaponAmmo = 0;
    }
    ammoDisplayed = currentWeaponAmmo;
    ammoString = currentWeaponAmmo.ToString();
    ii = ammoString.Length - 1;
    // Unlike the cash display, slots are numbered from the left (ii + 1). For ammo 45, ammo52 goes
    // to ammomarker2 and ammo41 to ammomarker1.
    while (ii >= 0) {
        Transform ammoDigitChosen = UI.Find("ammo" + ammoString[ii] + ((ii) + 1));
        ammoDigitChosen.position = UI.Find("corner_topLeft/ammomarker" + ((ii) + 1)).position;
        lastUsedAmmoDigits.Push(ammoDigitChosen);
    ii -= 1;
    }
    // Grey-out weapon if no ammo
    if (currentWeaponAmmo == 0 && meleeing == false) {
    weaponGreyOut = true;
    // Any icon enlarged earlier is shrunk back to scale 1 before the grey icon takes over.
    if (oversizedGunIcon) {
    oversizedGunIcon.localScale = new Vector3(1, 1, 1);
    }
    // Icons are named by weapon number plus a suffix: for weapon 3, "31" is the normal icon and
    // "32" the grey one. The grey one is placed 0.1 behind the normal icon on z and enlarged.
    oversizedGunIcon = UI.Find(weapon + "2");
    oversizedGunIcon.position = UI.Find(weapon + "1").position + new Vector3(0, 0, 0.1f);
    oversizedGunIcon.localScale = new Vector3(1.3f, 1.3f, 1.3f);
    }
    else if (currentWeaponAmmo > 0 && weaponGreyOut == true) {            
    weaponGreyOut = false;
    Vector3 greyIconPosition = UI.Find(weapon + "2").localPosition;
    greyIconPosition.x = 9;
    UI.Find(weapon + "2").localPosition = greyIconPosition;
    oversizedGunIcon = UI.Find(weapon + "1");
    oversizedGunIcon.localScale = new Vector3(1.3f, 1.3f, 1.3f);
    }
    }
    }

    /// <summary>
    /// requestedWeapon 0 steps to the next owned weapon; 1 to 5 selects that weapon directly.
    /// </summary>
    public virtual void weaponSwap(int requestedWeapon) {
    // While enterAnim is enabled no swap happens, but silentMode is still reset and animation
    // references are still refreshed at the end.
    if (!enterAnim.enabled) {
    if (flamerLoopSound.isPlaying) { // Flamer unequipping
    flamerLoopSound.Stop();
    flamerStopSound.Play();
    }
    // silentMode 1 skips this reset of the cooldown, the sound toggle and the old icons; any value
    // other than 0 also skips the enlarged icon and the swap sound below.
    if (weaponsOwned > 1 && silentMode != 1) {
    fireCooldown = 0;
    soundToggler = 0;
    Vector3 iconPosition1 = UI.Find(weapon + "1").localPosition;
    iconPosition1.x = 9;
    UI.Find(weapon + "1").localPosition = iconPosition1;
    Vector3 iconPosition2 = UI.Find(weapon + "2").localPosition;
    iconPosition2.x = 9;
    UI.Find(weapon + "2").localPosition = iconPosition2;
    }

    // Massive else-or-if statements to cycle weapons and define caps.
    if (weapon == 1 && weaponsOwned >= 2 && requestedWeapon == 0 || requestedWeapon == 2) {
    weapon = 2;
    animset = 2;
    if (shotgunTier == 1) {
    myRenderer.material.mainTexture = shotgunTexture1;
    autofire = false;
    }
    else if (shotgunTier == 2) {
    myRenderer.material.mainTexture = shotgunTexture2;
    autofire = false;
    }
    else if (shotgunTier == 3) {
    myRenderer.material.mainTexture = shotgunTexture3;
    autofire = true;
    }
    }
    else if (weapon == 2 && weaponsOwned >= 3 && requestedWeapon == 0 || requestedWeapon == 3) {
    weapon = 3;
    autofire = true;
    if (automaticTier == 1) {
    animset = 1;
    myRenderer.material.mainTexture = automaticTexture1;
    }
    else if (automaticTier == 2) {
    animset = 2;
    myRenderer.material.mainTexture = automaticTexture2;
    }
    else if (automaticTier == 3) {
    animset = 3;
    myRenderer.material.mainTexture = automaticTexture3;
    }
    }
    else if (weapon == 3 && weaponsOwned >= 4 && requestedWeapon == 0 || requestedWeapon == 4) {
    weapon = 4;
    autofire = false;
    if (explosiveTier == 1) {
    animset = 2;
    myRenderer.material.mainTexture = explosiveTexture1;
    }
    else if (explosiveTier == 2) {
    animset = 5;
    myRenderer.material.mainTexture = explosiveTexture2;
    }
    else if (explosiveTier == 3) {
    animset = 5;
    myRenderer.material.mainTexture = explosiveTexture3;
    }
    }
    else if (weapon == 4 && weaponsOwned == 5 && requestedWeapon == 0 || requestedWeapon == 5) {
    weapon = 5;
    autofire = true;
    if (sustainedTier == 1) {
    animset = 4;
    myRenderer.material.mainTexture = sustainedTexture1;
    }
    else if (sustainedTier == 2) {
    animset = 6;
    myRenderer.material.mainTexture = sustainedTexture2;
    }
    else if (sustainedTier == 3) {
    animset = 6;
    myRenderer.material.mainTexture = sustainedTexture3;
    }
    }
    else if (weapon == 2 && weaponsOwned <= 2 || weapon == 3 && weaponsOwned <= 3 || weapon == 4 && weaponsOwned <= 4 || weapon == 5 || requestedWeapon == 1) {
    weapon = 1;
    autofire = false;
    animset = 1;
    if (pistolTier == 1) {
    myRenderer.material.mainTexture = pistolTexture1;
    }
    else if (pistolTier == 2) {
    myRenderer.material.mainTexture = pistolTexture2;
    }
    else if (pistolTier == 3) {
    myRenderer.material.mainTexture = pistolTexture3;
    }
    }
    // The normal icon of the newly chosen weapon is moved to the weapon marker.
    oversizedGunIcon = UI.Find(weapon + "1");
    oversizedGunIcon.position = UI.Find("corner_topLeft/weaponmarker").position;
    if (silentMode == 0) {
        oversizedGunIcon.localScale = new Vector3(1.3f, 1.3f, 1.3f);
    }
    // Once ammoDisplayed is set to -1, no ammo count can equal it, so ammoDisplay redraws the
    // digits and grey-out state for the new weapon.
    ammoDisplayed = -1; //forces refresh.
    ammoDisplay();
    // The idle clip name is built from animset, for example "idle2".
    myAnimation.Play("idle" + animset);
    fireAnim.enabled = false; 
    runningfireAnim.enabled = false;
    if (health > 0) {    
    if (silentMode == 0) {
        weaponSwapSound.Play();
    }
    }
    }
    // silentMode applies to a single call only: it is cleared after every call, so a caller must
    // set it again before each swap it wants silent.
    silentMode = 0;
    updateAnimationReferences();
    }

    public virtual void updateZombieList() {
    // Takes a snapshot; zombies tagged after this call are not in zombieList until it is called
    // again.
    zombieList = GameObject.FindGameObjectsWithTag("Zombie");
    }

    public virtual void lootHouse(HouseScript theHouse) {
    // The looted flag makes each house pay out only once.
    if (theHouse.looted == false) {
    theHouse.looted = true;
    // A survivor in the house is moved to spawnSurvivor and cleared from the house, so it is
    // handed over only once.
    if (theHouse.survivor == true) {
    spawnSurvivor = true;
    theHouse.survivor = false;
    }
    moneySound.Play();
    // Juicestand bonus logic
    if (playerSkin == 6) {
    health += 8;
    if (health > maxHealth) {
        health = maxHealth;
    }
    }
    // main reward logic
    if (animatedLootIcon) {
    Destroy(animatedLootIcon.gameObject);
    }
    // Reward is matched by exact string. An unknown string still marks the house as looted and
    // plays the money sound, but gives nothing and spawns no icon.
    if (theHouse.reward == "cash") { // $$$
    cash += (theHouse.cashValue);
    // cashDisplay then clamps the new total to 9999.
    cashDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconCash, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "pistolAmmo1") { // PISTOL AMMO x25
    pistolAmmo += 25;
    pistolAmmo = Mathf.Clamp(pistolAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    // ammoDisplay redraws only if the current weapon's ammo changed, so looting ammo for another
    // weapon leaves the display as it was.
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconPistol1, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "pistolAmmo2") { // PISTOL AMMO x50, ZOMBRAWL ONLY
    pistolAmmo += 50;
    pistolAmmo = Mathf.Clamp(pistolAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconPistol2, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "pistolAmmo3") { // PISTOL AMMO x100, ZOMBRAWL ONLY
    pistolAmmo += 100;
    pistolAmmo = Mathf.Clamp(pistolAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconPistol3, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "shottyAmmo1") { // SHOTIGUN AMMO x5
    shotgunAmmo += 5; 
    shotgunAmmo = Mathf.Clamp(shotgunAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconShotty1, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "shottyAmmo2") { // SHOTIGUN AMMO x10, ZOMBRAWL ONLY
    shotgunAmmo += 10;
    shotgunAmmo = Mathf.Clamp(shotgunAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconShotty2, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "shottyAmmo3") { // SHOTIGUN AMMO x20, ZOMBRAWL ONLY
    shotgunAmmo += 20;
    shotgunAmmo = Mathf.Clamp(shotgunAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconShotty3, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "autoAmmo1") { // AUTOMATIC AMMO x25
    automaticAmmo += 25; 
    automaticAmmo = Mathf.Clamp(automaticAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconAuto1, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "autoAmmo2") { // AUTOMATIC AMMO x50, ZOMBRAWL ONLY
    automaticAmmo += 50; 
    automaticAmmo = Mathf.Clamp(automaticAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconAuto2, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "autoAmmo3") { // AUTOMATIC AMMO x100, ZOMBRAWL ONLY
    automaticAmmo += 100; 
    automaticAmmo = Mathf.Clamp(automaticAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconAuto3, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "explosiveAmmo1") { // EXPLOSIVE AMMO x5
    explosiveAmmo += 5; 
    explosiveAmmo = Mathf.Clamp(explosiveAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconExplosive1, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "explosiveAmmo2") { // EXPLOSIVE AMMO x10, ZOMBRAWL ONLY
    explosiveAmmo += 10;
    explosiveAmmo = Mathf.Clamp(explosiveAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconExplosive2, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "explosiveAmmo3") { // EXPLOSIVE AMMO x20, ZOMBRAWL ONLY
    explosiveAmmo += 20;
    explosiveAmmo = Mathf.Clamp(explosiveAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconExplosive3, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "sustainedAmmo1") { // SUSTAINED AMMO x25
    sustainedAmmo += 25; 
    sustainedAmmo = Mathf.Clamp(sustainedAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconSustained1, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "sustainedAmmo2") { // SUSTAINED AMMO x50, ZOMBRAWL ONLY
    sustainedAmmo += 50;
    sustainedAmmo = Mathf.Clamp(sustainedAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconSustained2, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    else if (theHouse.reward == "sustainedAmmo3") { // SUSTAINED AMMO x100, ZOMBRAWL ONLY
    sustainedAmmo += 100;
    sustainedAmmo = Mathf.Clamp(sustainedAmmo, 0, 999); // 0 cause negative ammo would be a confusing bug
    ammoDisplay();
    animatedLootIcon = (Transform)Instantiate(lootIconSustained3, door.position + new Vector3(0, 1.3f, 2), Quaternion.identity);
    animatedLootIcon.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    }
    }

    /// <summary>
    /// Called each frame while a loot icon exists. The icon rises at 0.4 world units per second and
    /// its scale eases from 1.4 toward 0.9 at a rate of 8 times the frame time.
    /// </summary>
    public virtual void animateLootIcons() {
    if (animatedLootIcon) {
    animatedLootIcon.Translate(0, 0.4f * Time.deltaTime, 0, Space.World);
    animatedLootIcon.localScale = Vector3.Lerp (animatedLootIcon.localScale, new Vector3(0.9f, 0.9f, 0.9f), 8 * Time.deltaTime);
    // Destroyed once it reaches y 2.5; with the door at y 0 the icon spawns at 1.3 and takes about
    // 3 seconds to get there.
    if (!(animatedLootIcon.position.y < 2.5f)) {
    Destroy(animatedLootIcon.gameObject); // destorying
    }
    }
    }
}
