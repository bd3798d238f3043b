/*
 * Drives one zombie enemy that moves only along x. Awake caches its animation states, sets their
 * layers and upper-body mixing, and finds the objects tagged Player and AI. Update picks one state
 * per frame in a fixed priority order: zapped, emerging, stunned, chainsawed, chasing and
 * attacking, celebrating a dead player, heading indoors or to the exit, or dead. dealDamage is the
 * entry point for hits; it scales the damage, then plays either a hit reaction or a death and
 * credits cash and kills to the player script. resetZombie parks the zombie below the scene and
 * disables the script so the object can be re-enabled later. The value -100 in airVelocity means
 * "on the ground"; any other value means a knock-up arc is in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ZombieScript : MonoBehaviour
{
	private Transform myTransform;

	private Animation myAnimation;

	private Transform playerTransform;

	private Transform AITransform;

	private Renderer myRenderer;

	public Transform cameraTransform;

	/// <summary>
	/// Set to this in Awake; resetZombie uses it to disable the component.
	/// </summary>
	public ZombieScript myScript;

	/// <summary>
	/// World units per second along x; the default 0.8 moves about 0.0133 units in a 60 fps frame.
	/// </summary>
	public float moveSpeed;

	public int health;

	/// <summary>
	/// Seconds between attacks; copied into attackCooldown on each strike.
	/// </summary>
	public float attackDelay;

	public int attackPower;

	private Playercontrol playerScript;

	private AIcontrol AIScript;

	public Texture2D normalTexture;

	public Texture2D decapTexture;

	public Texture2D burnTexture;

	public Texture2D ashTexture;

	public Texture2D blueAshTexture;

	public Texture2D zapTexture;

	/// <summary>
	/// Base reward on death, before the driving cut and the player's bonusCash multiplier.
	/// </summary>
	public int cashValue;

	/// <summary>
	/// Grows 1.2 per second while dead; the zombie is recycled at 3, about 2.5 seconds after death.
	/// </summary>
	private float deathCounter;

	public float attackCooldown;

	public float despawnRange;

	/// <summary>
	/// Vertical speed of a knock-up arc; -100 is the grounded sentinel, so launches must use any
	/// other value.
	/// </summary>
	private float airVelocity;

	/// <summary>
	/// Horizontal speed applied only while an arc is in progress.
	/// </summary>
	private float airDirection;

	/// <summary>
	/// While true and nothing higher in Update's order applies, the emerge clip plays instead of
	/// chasing.
	/// </summary>
	public bool underground;

	/// <summary>
	/// Seconds of burn stun left; Update freezes the zombie until it reaches zero.
	/// </summary>
	public float stunTimer;

	/// <summary>
	/// Seconds of zap left; checked first in Update, so it overrides every other state.
	/// </summary>
	public float zapTimer;

	private AnimationState walk;

	private AnimationState emerge;

	private AnimationState ping1;

	private AnimationState ping2;

	private AnimationState ping3;

	private AnimationState ping4;

	private AnimationState headshot;

	private AnimationState splatterDeath;

	private AnimationState decap;

	private AnimationState chainsawedAnim;

	private AnimationState burnAnim;

	private AnimationState zapAnim;

	private AnimationState ashAnim;

	private AnimationState attackAnim;

	private AnimationState victoryAnim;

	/// <summary>
	/// Signed x offset to the player: positive when the player has the greater x.
	/// </summary>
	public float playerDistance;

	public float AIDistance;

	/// <summary>
	/// Shared scratch value for crit rolls and picking a ping clip; it holds no state between
	/// calls.
	/// </summary>
	public int tempRandom;

	/// <summary>
	/// Starting at -100 makes a fresh zombie count as grounded.
	/// </summary>
	public ZombieScript()
	{
		this.moveSpeed = 0.8f;
		this.health = 10;
		this.attackDelay = 0.15f;
		this.attackPower = 5;
		this.despawnRange = 7f;
		this.airVelocity = -100f;
	}

	/// <summary>
	/// Needs objects tagged Player and AI carrying Playercontrol and AIcontrol, a child named
	/// zombiegeo with a renderer, and every clip name looked up here. Higher layers override lower
	/// ones, so walk sits on layer 0 and the reaction and death clips on layer 5.
	/// </summary>
	public virtual void Awake()
	{
		this.myAnimation = this.animation;
		this.walk = this.myAnimation["walk"];
		this.emerge = this.myAnimation["emerge"];
		this.ping1 = this.myAnimation["ping1"];
		this.ping2 = this.myAnimation["ping2"];
		this.ping3 = this.myAnimation["ping3"];
		this.ping4 = this.myAnimation["ping4"];
		this.headshot = this.myAnimation["headshot"];
		this.splatterDeath = this.myAnimation["splatterdeath"];
		this.decap = this.myAnimation["decap"];
		this.chainsawedAnim = this.myAnimation["chainsawed"];
		this.burnAnim = this.myAnimation["burn"];
		this.zapAnim = this.myAnimation["zap"];
		this.ashAnim = this.myAnimation["ash"];
		this.victoryAnim = this.myAnimation["victory"];
		this.attackAnim = this.myAnimation["attack"];
		this.myTransform = this.transform;
		this.myScript = this;
		this.myRenderer = this.transform.Find("zombiegeo").renderer;
		GameObject taggedObject = GameObject.FindWithTag("Player");
		this.playerTransform = (Transform)taggedObject.GetComponent(typeof(Transform));
		this.playerScript = (Playercontrol)taggedObject.GetComponent(typeof(Playercontrol));
		taggedObject = GameObject.FindWithTag("AI");
		this.AITransform = (Transform)taggedObject.GetComponent(typeof(Transform));
		this.AIScript = (AIcontrol)taggedObject.GetComponent(typeof(AIcontrol));
		this.walk.wrapMode = WrapMode.Loop;
		this.walk.layer = 0;
		this.emerge.layer = 1;
		this.ping1.layer = 5;
		this.ping2.layer = 2;
		this.ping3.layer = 4;
		this.ping4.layer = 3;
		this.headshot.layer = 5;
		this.headshot.wrapMode = WrapMode.ClampForever;
		this.splatterDeath.layer = 5;
		this.splatterDeath.wrapMode = WrapMode.ClampForever;
		this.decap.layer = 5;
		this.decap.wrapMode = WrapMode.ClampForever;
		this.chainsawedAnim.layer = 5;
		this.chainsawedAnim.speed = 1.5f;
		this.burnAnim.layer = 5;
		this.burnAnim.wrapMode = WrapMode.Loop;
		this.zapAnim.layer = 5;
		this.zapAnim.wrapMode = WrapMode.Loop;
		this.ashAnim.layer = 5;
		this.ashAnim.wrapMode = WrapMode.ClampForever;
		this.attackAnim.layer = 5;
		this.victoryAnim.layer = 5;
		this.victoryAnim.wrapMode = WrapMode.Loop;
		// Attack starts with zero weight; a strike sets it to 1 and walking fades it by 6 per
		// second, so a full blend is gone in about 1/6 second.
		this.attackAnim.weight = 0f;
		this.attackAnim.wrapMode = WrapMode.Loop;
		Transform blood1 = this.transform.Find("uberroot/blood1");
		Transform blood2 = this.transform.Find("uberroot/blood2");
		Transform blood3 = this.transform.Find("uberroot/blood3");
		Transform blood4 = this.transform.Find("uberroot/blood4");
		Transform head = this.transform.Find("uberroot/head");
		Transform leftArm = this.transform.Find("uberroot/leftarm");
		Transform rightArm = this.transform.Find("uberroot/rightarm");
		Transform torso = this.transform.Find("uberroot/torso");
		// Limits the four ping clips to head, arms and torso, so a hit flinch plays over the legs'
		// walk instead of replacing it.
		int pingNumber = 1;
		while (pingNumber <= 4)
		{
			this.myAnimation["ping" + pingNumber].AddMixingTransform(head);
			this.myAnimation["ping" + pingNumber].AddMixingTransform(leftArm);
			this.myAnimation["ping" + pingNumber].AddMixingTransform(rightArm);
			this.myAnimation["ping" + pingNumber].AddMixingTransform(torso);
			pingNumber++;
		}
		// Each ping additionally drives one blood transform, paired in reverse order.
		this.ping1.AddMixingTransform(blood4);
		this.ping2.AddMixingTransform(blood3);
		this.ping3.AddMixingTransform(blood2);
		this.ping4.AddMixingTransform(blood1);
	}

	public virtual void Update()
	{
		// Only x differences matter; height and depth are ignored for range checks.
		this.playerDistance = this.playerTransform.position.x - this.myTransform.position.x;
		this.AIDistance = this.AITransform.position.x - this.myTransform.position.x;
		// Zap flicker: the texture alternates between zap and normal every frame until the timer
		// runs out, then the normal texture and a stopped zap clip are restored.
		if (this.zapTimer > 0)
		{
			this.underground = false;
			this.zapTimer -= Time.deltaTime;
			if (this.zapTimer <= 0)
			{
				this.myRenderer.material.mainTexture = this.normalTexture;
				this.zapAnim.enabled = false;
			}
			else if (this.myRenderer.material.mainTexture == this.zapTexture)
			{
				this.myRenderer.material.mainTexture = this.normalTexture;
			}
			else
			{
				this.myRenderer.material.mainTexture = this.zapTexture;
			}
		}
		else if (this.underground)
		{
			// The cross-fade is re-issued every frame while emerging.
			this.myAnimation.CrossFade("emerge", 0.22f);
			// Emerging ends when the clip is 90% through, or at once when the camera is more than
			// 4 units away on x, so off-screen zombies skip it.
			if (this.emerge.normalizedTime >= 0.9f || !(Mathf.Abs(this.cameraTransform.position.x - this.myTransform.position.x) <= 4f))
			{
				this.underground = false;
				this.myAnimation.Stop("emerge");
			}
		}
		else if (this.stunTimer > 0)
		{
			// Only the burn clip is switched off at the end; the burn texture is swapped back
			// later by the chase or indoor branch.
			this.stunTimer -= Time.deltaTime;
			this.underground = false;
			if (this.stunTimer <= 0)
			{
				this.burnAnim.enabled = false;
			}
		}
		else if (this.chainsawedAnim.enabled)
		{
			// Stands still while the chainsawed clip is active.
			this.underground = false;
		}
		else if (this.health > 0 && this.playerScript.health > 0 && !this.playerScript.indoors && this.playerScript.exitSequence == 0)
		{
			if (!(this.attackCooldown <= 0))
			{
				this.attackCooldown -= Time.deltaTime;
			}
			// Clears a leftover burn texture once the stun has ended.
			if (this.myRenderer.material.mainTexture == this.burnTexture)
			{
				this.myRenderer.material.mainTexture = this.normalTexture;
			}
			// Faces the player: scale x -1 means walking toward greater x, and 1 toward smaller x.
			Vector3 localScale = this.myTransform.localScale;
			if (this.playerDistance > 0)
			{
				localScale.x = -1f;
			}
			else
			{
				localScale.x = 1f;
			}
			this.myTransform.localScale = localScale;
			// Ground behaviour runs only when no arc is active; in the air only the arc below is
			// integrated.
			if (this.airVelocity == -100f)
			{
				// Farther than 8 units from the player on x, the zombie is recycled at once.
				if (Mathf.Abs(this.playerDistance) > 8f && this.playerScript.exitSequence == 0)
				{
					this.StartCoroutine(this.resetZombie(0f));
				}
				else if (Mathf.Abs(this.AIDistance) <= 0.5f && this.AIScript.enabled && this.AIScript.health > 0)
				{
					if (this.AIDistance < 0 && this.myTransform.localScale.x != 1)
					{
						Vector3 aiFacing = this.myTransform.localScale;
						aiFacing.x = 1f;
						this.myTransform.localScale = aiFacing;
					}
					if (this.AIDistance >= 0 && this.myTransform.localScale.x != -1)
					{
						Vector3 aiFacing = this.myTransform.localScale;
						aiFacing.x = -1f;
						this.myTransform.localScale = aiFacing;
					}
					if (this.attackCooldown <= 0)
					{
						this.attackCooldown = this.attackDelay;
						// The AI's takeDamage is a coroutine, so it is started rather than called.
						this.StartCoroutine(this.AIScript.takeDamage(this.attackPower));
						this.attackAnim.weight = 1f;
						this.myAnimation.CrossFade("attack", 0.08f);
					}
				}
				else if (this.myTransform.localScale.x == 1 && !(Mathf.Abs(this.playerDistance) <= 0.5f))
				{
					Vector3 position = this.myTransform.position;
					position.x -= this.moveSpeed * Time.deltaTime;
					this.myTransform.position = position;
					if (this.attackAnim.weight > 0)
					{
						this.attackAnim.weight -= 6f * Time.deltaTime;
					}
				}
				else if (this.myTransform.localScale.x == -1 && !(Mathf.Abs(this.playerDistance) <= 0.5f))
				{
					Vector3 position = this.myTransform.position;
					position.x += this.moveSpeed * Time.deltaTime;
					this.myTransform.position = position;
					if (this.attackAnim.weight > 0)
					{
						this.attackAnim.weight -= 6f * Time.deltaTime;
					}
				}
				else if (Mathf.Abs(this.playerDistance) <= 0.5f && !(this.attackCooldown > 0) && this.playerScript.health > 0)
				{
					this.attackCooldown = this.attackDelay;
					this.playerScript.takeDamage(this.attackPower);
					this.attackAnim.weight = 1f;
					this.myAnimation.CrossFade("attack", 0.08f);
				}
			}
			else
			{
				// Simple per-frame integration with gravity 35: a launch at 8 units/s peaks after
				// 8/35 ≈ 0.23 s, about 8²/70 ≈ 0.91 units up.
				Vector3 localPosition = this.myTransform.localPosition;
				localPosition.y += this.airVelocity * Time.deltaTime;
				localPosition.x += this.airDirection * Time.deltaTime;
				this.myTransform.localPosition = localPosition;
				this.airVelocity -= 35f * Time.deltaTime;
				// On reaching local y -0.015 the zombie is snapped there and the grounded sentinel
				// is restored.
				if (!(this.myTransform.localPosition.y > -0.015f))
				{
					Vector3 landed = this.myTransform.localPosition;
					landed.y = -0.015f;
					this.myTransform.localPosition = landed;
					this.airVelocity = -100f;
				}
			}
		}
		else if (this.playerScript.health <= 0 && this.health > 0)
		{
			// Starts the victory loop once, at a random phase so that several zombies don't
			// celebrate in step.
			if (!this.victoryAnim.enabled)
			{
				this.myAnimation.CrossFade("victory", 0.1f);
				this.victoryAnim.normalizedTime = UnityEngine.Random.Range(0f, 1f);
			}
			if (this.airVelocity != -100f)
			{
				Vector3 localPosition = this.myTransform.localPosition;
				localPosition.y += this.airVelocity * Time.deltaTime;
				localPosition.x += this.airDirection * Time.deltaTime;
				this.myTransform.localPosition = localPosition;
				this.airVelocity -= 35f * Time.deltaTime;
				if (!(this.myTransform.localPosition.y > -0.015f))
				{
					Vector3 landed = this.myTransform.localPosition;
					landed.y = -0.015f;
					this.myTransform.localPosition = landed;
					this.airVelocity = -100f;
				}
			}
		}
		else if (this.playerScript.indoors && this.health > 0 || this.playerScript.exitSequence != 0 && this.health > 0)
		{
			if (!(this.attackCooldown <= 0))
			{
				this.attackCooldown -= Time.deltaTime;
			}
			if (this.myRenderer.material.mainTexture == this.burnTexture)
			{
				this.myRenderer.material.mainTexture = this.normalTexture;
			}
			// Same 8-unit recycle as outdoors, but skipped during the exit sequence.
			if (!(Mathf.Abs(this.playerDistance) <= 8f) && this.playerScript.exitSequence == 0)
			{
				this.StartCoroutine(this.resetZombie(0f));
			}
			else if (Mathf.Abs(this.AIDistance) <= 0.5f && this.AIScript.enabled && this.AIScript.health > 0)
			{
				if (this.AIDistance < 0 && this.myTransform.localScale.x != 1)
				{
					Vector3 aiFacing = this.myTransform.localScale;
					aiFacing.x = 1f;
					this.myTransform.localScale = aiFacing;
				}
				if (this.AIDistance >= 0 && this.myTransform.localScale.x != -1)
				{
					Vector3 aiFacing = this.myTransform.localScale;
					aiFacing.x = -1f;
					this.myTransform.localScale = aiFacing;
				}
				if (this.attackCooldown <= 0)
				{
					this.attackCooldown = this.attackDelay;
					this.StartCoroutine(this.AIScript.takeDamage(this.attackPower));
					this.attackAnim.weight = 1f;
					this.myAnimation.CrossFade("attack", 0.08f);
				}
			}
			else if (this.myTransform.localScale.x == 1)
			{
				Vector3 position = this.myTransform.position;
				position.x -= this.moveSpeed * Time.deltaTime;
				this.myTransform.position = position;
				this.myAnimation.CrossFade("walk", 0.15f);
				if (!(this.attackAnim.weight <= 0))
				{
					this.attackAnim.weight -= 6f * Time.deltaTime;
				}
			}
			else if (this.myTransform.localScale.x == -1)
			{
				Vector3 position = this.myTransform.position;
				position.x += this.moveSpeed * Time.deltaTime;
				this.myTransform.position = position;
				this.myAnimation.CrossFade("walk", 0.15f);
				if (!(this.attackAnim.weight <= 0))
				{
					this.attackAnim.weight -= 6f * Time.deltaTime;
				}
			}
			if (this.airVelocity != -100f)
			{
				Vector3 localPosition = this.myTransform.localPosition;
				localPosition.y += this.airVelocity * Time.deltaTime;
				localPosition.x += this.airDirection * Time.deltaTime;
				this.myTransform.localPosition = localPosition;
				this.airVelocity -= 35f * Time.deltaTime;
				if (!(this.myTransform.localPosition.y > -0.015f))
				{
					Vector3 landed = this.myTransform.localPosition;
					landed.y = -0.015f;
					this.myTransform.localPosition = landed;
					this.airVelocity = -100f;
				}
			}
		}
		else
		{
			if (this.airVelocity != -100f)
			{
				Vector3 localPosition = this.myTransform.localPosition;
				localPosition.y += this.airVelocity * Time.deltaTime;
				localPosition.x += this.airDirection * Time.deltaTime;
				this.myTransform.localPosition = localPosition;
				this.airVelocity -= 35f * Time.deltaTime;
				if (!(this.myTransform.localPosition.y > -0.015f))
				{
					Vector3 landed = this.myTransform.localPosition;
					landed.y = -0.015f;
					this.myTransform.localPosition = landed;
					this.airVelocity = -100f;
				}
			}
			// 3 / 1.2 = 2.5 seconds of dead time before recycling.
			this.deathCounter += Time.deltaTime * 1.2f;
			if (!(this.deathCounter < 3f))
			{
				this.StartCoroutine(this.resetZombie(0f));
			}
		}
	}

	/// <summary>
	/// With a zero timer nothing is yielded, so the reset finishes inside StartCoroutine and
	/// disabling the script stops Update immediately.
	/// </summary>
	public virtual IEnumerator resetZombie(float theTimer)
	{
		if (!(theTimer <= 0))
		{
			yield return new WaitForSeconds(theTimer);
		}
		// Health, cashValue and underground are left as they are.
		this.tag = "DeadZombie";
		Vector3 position = this.myTransform.position;
		// Parks the zombie 10 units down, out of play.
		position.y = -10f;
		this.myTransform.position = position;
		this.myRenderer.material.mainTexture = this.normalTexture;
		this.myAnimation.Stop();
		this.myAnimation.Stop("headshot");
		this.myAnimation.Stop("ash");
		this.myAnimation.Stop("decap");
		this.myAnimation.Stop("splatterdeath");
		this.deathCounter = 0;
		this.airVelocity = -100f;
		this.stunTimer = 0;
		this.zapTimer = 0;
		// The player script is told about the tag change so it can rebuild its list of zombies.
		this.playerScript.updateZombieList();
		this.myScript.enabled = false;
		this.myRenderer.enabled = true;
		yield break;
	}

	/// <summary>
	/// Type codes as used here: 1 is scaled by bonusBulletDamage, 2 by bonusExplosiveDamage, 3 by
	/// bonusChainsawDamage, 4 and 5 by bonusSustainedDamage, and 11, 12 and 13 get a crit roll
	/// instead of a multiplier. Any other type is applied unscaled.
	/// </summary>
	public virtual void dealDamage(int damage, int damagetype)
	{
		// Roll 0–99 minus critMod. Type 11 crits below 5, so 5% base; with critMod 10 that becomes
		// 15%. Type 12 uses 18 and type 13 uses 33.
		this.tempRandom = UnityEngine.Random.Range(0, 100);
		this.tempRandom -= this.playerScript.critMod;
		if (damagetype == 11)
		{
			if (this.tempRandom < 5)
			{
				damage = 500;
			}
		}
		else
		{
			if (damagetype == 12)
			{
				if (this.tempRandom < 18)
				{
					damage = 500;
				}
			}
			else
			{
				if (damagetype == 13)
				{
					if (this.tempRandom < 33)
					{
						damage = 500;
					}
				}
				else
				{
					if (damagetype == 2)
					{
						// Example: 4 damage with a 1.25 bonus gives 5.
						damage = (int)Mathf.Round(damage * this.playerScript.bonusExplosiveDamage);
					}
					else
					{
						if (damagetype == 3)
						{
							damage = (int)Mathf.Round(damage * this.playerScript.bonusChainsawDamage);
						}
						else
						{
							if (damagetype == 4 || damagetype == 5)
							{
								damage = (int)Mathf.Round(damage * this.playerScript.bonusSustainedDamage);
							}
							else
							{
								if (damagetype == 1)
								{
									damage = (int)Mathf.Round(damage * this.playerScript.bonusBulletDamage);
								}
							}
						}
					}
				}
			}
		}
		this.health -= damage;
		if (this.health > 0)
		{
			if (damagetype == 1)
			{
				// The integer upper bound is exclusive, so this picks ping1 to ping4.
				this.tempRandom = UnityEngine.Random.Range(1, 5);
				this.myAnimation["ping" + this.tempRandom].normalizedTime = 0f;
				this.myAnimation.Play("ping" + this.tempRandom);
				return;
			}
			if (damagetype == 2)
			{
				this.airVelocity = UnityEngine.Random.Range(7f, 10f);
				// The horizontal push depends on distance. With |playerDistance| 3.2 and player
				// scale x 1, the push is (3.2 - 2.2) × -1 × 3.5 = -3.5 units/s; closer than 2.2
				// units the sign flips.
				this.airDirection = (Mathf.Abs(this.playerDistance) - 2.2f) * -this.playerTransform.localScale.x * 3.5f;
				return;
			}
			if (damagetype == 3)
			{
				// Restarts the chainsaw clip only once it is past 80%, so rapid hits keep it
				// running without snapping back every frame.
				if (!(this.chainsawedAnim.normalizedTime <= 0.8f))
				{
					this.chainsawedAnim.normalizedTime = 0f;
				}
				this.myAnimation.Play("chainsawed");
				return;
			}
			if (damagetype == 4)
			{
				// An 0.8-second stun; Update holds the zombie still until it runs out.
				this.stunTimer = 0.8f;
				this.burnAnim.enabled = true;
				this.myAnimation.Play("burn");
				if (this.myRenderer.material.mainTexture != this.burnTexture)
				{
					this.myRenderer.material.mainTexture = this.burnTexture;
					return;
				}
				return;
			}
			else
			{
				if (damagetype == 5)
				{
					// 0.45 seconds of zap flicker, handled in Update.
					this.zapTimer = 0.45f;
					this.zapAnim.enabled = true;
					this.myAnimation.Play("zap");
					if (this.myRenderer.material.mainTexture != this.zapTexture)
					{
						this.myRenderer.material.mainTexture = this.zapTexture;
						return;
					}
					return;
				}
				else
				{
					if (damagetype == 11)
					{
						this.playerScript.meleeHitSound.Play();
						this.tempRandom = UnityEngine.Random.Range(1, 5);
						this.myAnimation["ping" + this.tempRandom].normalizedTime = 0f;
						this.myAnimation.Play("ping" + this.tempRandom);
						this.airVelocity = UnityEngine.Random.Range(3f, 4f);
						// Knocks the zombie against its walking direction: with scale x 1 it moves
						// toward smaller x, and the push is +6 to +6.9 units/s.
						this.airDirection = this.myTransform.localScale.x * 3 * UnityEngine.Random.Range(2f, 2.3f);
						this.playerScript.meleeSplat(this.myTransform.position + new Vector3(0f, 0.9f, 0f), 0f);
						return;
					}
					if (damagetype == 12)
					{
						this.playerScript.meleeHitSound.Play();
						this.tempRandom = UnityEngine.Random.Range(1, 5);
						this.myAnimation["ping" + this.tempRandom].normalizedTime = 0f;
						this.myAnimation.Play("ping" + this.tempRandom);
						this.airVelocity = UnityEngine.Random.Range(4.2f, 5f);
						this.airDirection = this.myTransform.localScale.x * 3 * UnityEngine.Random.Range(2.1f, 2.4f);
						this.playerScript.meleeSplat(this.myTransform.position + new Vector3(0f, 0.9f, 0f), 0f);
						return;
					}
					if (damagetype == 13)
					{
						this.playerScript.swordHitSound.Play();
						this.tempRandom = UnityEngine.Random.Range(1, 5);
						this.myAnimation["ping" + this.tempRandom].normalizedTime = 0f;
						this.myAnimation.Play("ping" + this.tempRandom);
						this.airVelocity = UnityEngine.Random.Range(4.2f, 5f);
						this.airDirection = this.myTransform.localScale.x * 3 * UnityEngine.Random.Range(2.1f, 2.4f);
						this.playerScript.meleeSplat(this.myTransform.position + new Vector3(0f, 0.9f, 0f), 0f);
					}
					return;
				}
			}
		}
		else
		{
			// Clears both timers so that Update reaches its dead branch instead of the zap or stun
			// branch.
			this.zapTimer = 0f;
			this.stunTimer = 0f;
			if (this.playerScript.driving)
			{
				// While driving the stored value itself is cut to 65% and truncated: 10 becomes 6.
				// With bonusCash 1.5 the payout is then 9.
				this.cashValue = (int)(this.cashValue * 0.65f);
			}
			this.playerScript.cash += (int)Mathf.Round(this.cashValue * this.playerScript.bonusCash);
			this.playerScript.cashDisplay();
			// The kill count stops at 9999.
			if (this.playerScript.zombiesKilled < 9999)
			{
				this.playerScript.zombiesKilled++;
			}
			if (damagetype == 1)
			{
				this.tempRandom = UnityEngine.Random.Range(0, 3);
				this.playerScript.zombieHeadshot(this.myTransform.position + new Vector3(0f, 1.2f, 0f), 0f);
				this.myRenderer.material.mainTexture = this.decapTexture;
				this.myAnimation.Play("headshot");
			}
			else
			{
				if (damagetype == 2)
				{
					// With driving, the splatter clip plays and the zombie is recycled after 0.1
					// s; otherwise it is recycled at once and only the gore remains.
					this.playerScript.goreBomb(this.myTransform.position + new Vector3(0f, 0.6f, 0f), (Mathf.Abs(this.playerDistance) - 2.7f) * -this.playerTransform.localScale.x * 5f);
					this.playerScript.splatSound.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
					this.playerScript.splatSound.Play();
					if (this.playerScript.driving)
					{
						this.myAnimation.Play("splatterdeath");
						this.StartCoroutine(resetZombie(0.1f));
					}
					else
					{
						this.StartCoroutine(resetZombie(0f));
					}
				}
				else
				{
					if (damagetype == 3)
					{
						// Chainsaw deaths are a coin flip between a splatter and a decapitation.
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							this.playerScript.chainsawDeath(this.myTransform.position + new Vector3(0f, 0.6f, 0f), this.myTransform.localScale.x * 3.3f);
							this.playerScript.splatSound.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
							this.playerScript.splatSound.Play();
							this.myAnimation.Play("splatterdeath");
							this.StartCoroutine(resetZombie(0.1f));
						}
						else
						{
							this.myAnimation.Play("decap");
							this.StartCoroutine(delayedTextureSwap());
							this.playerScript.decapSound.Play();
						}
					}
					else
					{
						// Type 4 leaves the ash texture and type 5 the blue ash texture.
						if (damagetype == 4 || damagetype == 5)
						{
							this.myAnimation.Play("ash");
							if (damagetype == 4)
							{
								this.myRenderer.material.mainTexture = this.ashTexture;
							}
							else
							{
								this.myRenderer.material.mainTexture = this.blueAshTexture;
							}
							this.playerScript.flamerBurstSound.pitch = UnityEngine.Random.Range(0.6f, 0.8f);
							this.playerScript.flamerBurstSound.Play();
						}
						else
						{
							if (damagetype == 11 || damagetype == 12)
							{
								this.playerScript.zombieHeadshot(this.myTransform.position + new Vector3(0f, 1.2f, 0f), 0f);
								this.myRenderer.material.mainTexture = this.decapTexture;
								this.myAnimation.Play("headshot");
							}
							else
							{
								if (damagetype == 13)
								{
									this.myAnimation.Play("decap");
									this.StartCoroutine(delayedTextureSwap());
									this.playerScript.decapSound.Play();
								}
							}
						}
					}
				}
			}
			// Zombies not already recycled stay visible until Update's death timer recycles them.
			this.tag = "DeadZombie";
			this.playerScript.updateZombieList();
		}
	}

	/// <summary>
	/// Timed to the decap clip: after 0.44 s it swaps in the decapitated texture and spawns a
	/// headshot effect 1.4 units along the facing and 0.2 units up.
	/// </summary>
	public virtual IEnumerator delayedTextureSwap()
	{
		yield return new WaitForSeconds(0.44f);
		this.playerScript.splatSound.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
		this.playerScript.splatSound.Play();
		this.myRenderer.material.mainTexture = this.decapTexture;
		this.playerScript.zombieHeadshot(this.myTransform.position + new Vector3(this.myTransform.localScale.x * 1.4f, 0.2f, 0f), 0f);
		yield break;
	}

	/// <summary>
	/// Restores the normal skin, for example after a burn, zap or death texture.
	/// </summary>
	public virtual void textureInit()
	{
		this.myRenderer.material.mainTexture = this.normalTexture;
	}
}
