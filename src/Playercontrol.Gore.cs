/*
 * Turns a hit on an enemy into a burst of gore by reusing pooled pieces. Each method looks up
 * named child objects in shellCasingDepot and moves each one to the hit point. It gives each piece
 * a small random jitter, a random rotation about z and a uniform random scale, then queues its
 * motion. The queue is five parallel collections (shells, shellsX, shellsY, shellsSpin,
 * shellsMaterial), and each gets exactly one Push per piece in the same order, so the nth entries
 * of all five describe the same piece. Per-kind counters pick the next pooled object and wrap
 * around; they persist across calls, so these four methods and chainsawDeath share one rotation
 * through each pool.
 */
using UnityEngine;

public partial class Playercontrol : MonoBehaviour
{

	/// <summary>
	/// Plays one of two death sounds, then launches nine pieces: one brain, two spleens, four blood
	/// drops, one organ and one eyeball. whatDirection is added to every horizontal speed, so it
	/// shifts the whole spray sideways; vertical speeds here run from about 4 to 12.
	/// </summary>
	public virtual void zombieHeadshot (Vector3 whatPosition, float whatDirection)
	{
		
		// Random.Range with int arguments excludes the upper bound, so this yields 0 or 1 and each
		// sound plays about half the time.
		if (Random.Range (0, 2) == 0) {
			zombieDeath1Sound.Play ();
		} else {
			zombieDeath2Sound.Play ();
		}
		
		Transform shellClone = null;
		// The depot must hold children named "brains1" through "brains5"; the result is used
		// without a check, so a name that is not found would fail on the following line.
		shellClone = shellCasingDepot.Find ("brains" + whichBrain);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		//then random rotation.
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		float brainScale = 0;
		brainScale = Random.Range (1.3f, 1.8f);
		// All three axes get the same factor, so the piece grows without stretching; here it is
		// between 1.3 and 1.8 times.
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		// Advances to the next pooled brain for the following call. From 5 it goes to 6, which the
		// check below turns back to 1, so only brains1 to brains5 are ever used. A brain that is
		// still in the air is picked up again and moved once the counter comes round.
		whichBrain += 1;
		if (whichBrain > 5) {
			whichBrain = 1;
		}
		// One Push onto each of the five collections per piece, always in this order; adding or
		// skipping a Push on just one of them would misalign every later piece.
		shells.Push (shellClone);
		// Horizontal speed is a random spread plus whatDirection; with whatDirection 3 this gives
		// 0.8 to 5.2.
		shellsX.Push (Random.Range (-2.2f, 2.2f) + whatDirection);
		shellsY.Push (Random.Range (6.1f, 11.2f));
		shellsSpin.Push (Random.Range (-3.2f, 3.3f));
		// Material code 2 is shared by brains, organs and eyeballs; spleens use 5, blood 4 and
		// limbs 3.
		shellsMaterial.Push (2);
		
		
		//spleen
		shellClone = shellCasingDepot.Find ("spleen" + whichSpleen);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		// Only the z angle is randomized, from 0 to 360 degrees; x and y keep their current
		// values.
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1.1f, 1.5f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichSpleen += 1;
		if (whichSpleen > 5) {
			whichSpleen = 1;
		}
		shells.Push (shellClone);
		// The two spleens take mirrored horizontal ranges, 0.2 to 3.2 here and -3.2 to -0.2 for
		// the next one, so before whatDirection is added one always flies to each side.
		shellsX.Push (Random.Range (0.2f, 3.2f) + whatDirection);
		shellsY.Push (Random.Range (4.1f, 7.2f));
		shellsSpin.Push (Random.Range (-1.2f, -1.3f));
		shellsMaterial.Push (5);
		
		// The spleen counter was already advanced above, so this picks the next pooled spleen
		// rather than the same one again.
		shellClone = shellCasingDepot.Find ("spleen" + whichSpleen);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1.1f, 1.5f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichSpleen += 1;
		if (whichSpleen > 5) {
			whichSpleen = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (-3.2f, -0.2f) + whatDirection);
		shellsY.Push (Random.Range (4.1f, 7.2f));
		shellsSpin.Push (Random.Range (-1.2f, -1.3f));
		shellsMaterial.Push (5);
		
		//blood
		int loopBlood = 0;
		// Runs for loopBlood 1, 2, 3 and 4, so four blood pieces are launched.
		for (loopBlood = 1; loopBlood < 5; loopBlood++) {	
		
			shellClone = shellCasingDepot.Find ("blood" + whichBlood);
			//this is more random range description than anything else.|| 
			shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
			//then random rotation.
			shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
			//then random scale.
			float bloodScale = Random.Range (0.6f, 1.7f);
			
			shellClone.localScale = new Vector3 (bloodScale, bloodScale, bloodScale);
			whichBlood += 1;
			// Blood has a larger pool than the other kinds: the counter runs 1 to 15, so the depot
			// needs blood1 through blood15.
			if (whichBlood > 15) {
				whichBlood = 1;
			}
			shells.Push (shellClone);
			shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
			shellsY.Push (Random.Range (6.1f, 12.2f));
			// Blood pushes the fixed value 777 as its spin instead of a random one, the same in
			// every method here.
			shellsSpin.Push (777);
			shellsMaterial.Push (4);
		}
		
		shellClone = shellCasingDepot.Find ("organ" + whichOrgan);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		//then random rotation.
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1f, 1.3f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichOrgan += 1;
		if (whichOrgan > 5) {
			whichOrgan = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
		shellsY.Push (Random.Range (8.1f, 10.2f));
		shellsSpin.Push (Random.Range (-3.2f, -1.3f));
		shellsMaterial.Push (2);
		
		shellClone = shellCasingDepot.Find ("eyeball" + whichEyeball);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		//then random rotation.
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1.7f, 1.7f);
		// The range 1.7 to 1.7 has equal bounds, so every eyeball gets a scale of exactly 1.7.
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichEyeball += 1;
		if (whichEyeball > 5) {
			whichEyeball = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
		shellsY.Push (Random.Range (8.1f, 10.2f));
		shellsSpin.Push (Random.Range (-3.2f, -1.3f));
		shellsMaterial.Push (2);
	}

	/// <summary>
	/// Launches only blood, three pieces, with no organs and no sound. Drops are scaled 0.8 to 1.9,
	/// and vertical speed can reach 16.2, both higher than in the headshot. It uses and advances
	/// the same whichBlood counter as the other methods.
	/// </summary>
	public virtual void meleeSplat (Vector3 whatPosition, float whatDirection)
	{
		
		//blood
		int loopBlood = 0;
		// loopBlood takes 1, 2 and 3 here, giving three drops.
		for (loopBlood = 1; loopBlood < 4; loopBlood++) {	
		
			Transform shellClone = null;

			shellClone = shellCasingDepot.Find ("blood" + whichBlood);
			//this is more random range description than anything else.|| 
			shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
			//then random rotation.
			shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
			//then random scale.
			float bloodScale = Random.Range (0.8f, 1.9f);
			
			shellClone.localScale = new Vector3 (bloodScale, bloodScale, bloodScale);
			whichBlood += 1;
			if (whichBlood > 15) {
				whichBlood = 1;
			}
			shells.Push (shellClone);
			shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
			shellsY.Push (Random.Range (6.1f, 16.2f));
			shellsSpin.Push (777);
			shellsMaterial.Push (4);
		}
		
		
	}

	/// <summary>
	/// Produces the largest burst, twelve pieces: one brain, one eyeball, two spleens, four blood
	/// drops, three organs and one limb. It plays no sound.
	/// </summary>
	public virtual void goreBomb (Vector3 whatPosition, float whatDirection)
	{
		Transform shellClone = null;
		shellClone = shellCasingDepot.Find ("brains" + whichBrain);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		//then random rotation.
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		float brainScale = 0;
		brainScale = Random.Range (1.3f, 1.4f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichBrain += 1;
		if (whichBrain > 5) {
			whichBrain = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (-2.2f, 2.2f) + whatDirection);
		// Brains here can rise with a vertical speed of up to 17.2, compared with 11.2 in a
		// headshot.
		shellsY.Push (Random.Range (6.1f, 17.2f));
		shellsSpin.Push (Random.Range (-3.2f, 3.3f));
		shellsMaterial.Push (2);
		
		shellClone = shellCasingDepot.Find ("eyeball" + whichEyeball);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		//then random rotation.
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1.7f, 1.7f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichEyeball += 1;
		if (whichEyeball > 5) {
			whichEyeball = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
		shellsY.Push (Random.Range (8.1f, 16.2f));
		shellsSpin.Push (Random.Range (-3.2f, -1.3f));
		shellsMaterial.Push (2);
		
		//spleen
		shellClone = shellCasingDepot.Find ("spleen" + whichSpleen);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1.1f, 1.5f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichSpleen += 1;
		if (whichSpleen > 5) {
			whichSpleen = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (0.2f, 3.2f) + whatDirection);
		// The two spleens here get different vertical ranges: 4.1 to 16.2 for this one and 4.1 to
		// 12.2 for the second.
		shellsY.Push (Random.Range (4.1f, 16.2f));
		shellsSpin.Push (Random.Range (-1.2f, -1.3f));
		shellsMaterial.Push (5);
		
		shellClone = shellCasingDepot.Find ("spleen" + whichSpleen);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1.1f, 1.4f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichSpleen += 1;
		if (whichSpleen > 5) {
			whichSpleen = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (-3.2f, -0.2f) + whatDirection);
		shellsY.Push (Random.Range (4.1f, 12.2f));
		shellsSpin.Push (Random.Range (-1.2f, -1.3f));
		shellsMaterial.Push (5);
		
		//blood
		int loopBlood = 0;
		for (loopBlood = 1; loopBlood < 5; loopBlood++) {	
		
			shellClone = shellCasingDepot.Find ("blood" + whichBlood);
			//this is more random range description than anything else.|| 
			shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
			//then random rotation.
			shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
			//then random scale.
			float bloodScale = Random.Range (0.8f, 1.9f);
			
			shellClone.localScale = new Vector3 (bloodScale, bloodScale, bloodScale);
			whichBlood += 1;
			if (whichBlood > 15) {
				whichBlood = 1;
			}
			shells.Push (shellClone);
			shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
			shellsY.Push (Random.Range (6.1f, 16.2f));
			shellsSpin.Push (777);
			shellsMaterial.Push (4);
		}
		
		int loopPiece = 0;
		// loopPiece takes 1, 2 and 3, so three organs are launched. Each pass advances whichOrgan, so
		// a start at 4 uses organ4, organ5 and then organ1.
		for (loopPiece = 1; loopPiece < 4; loopPiece++) {	
		
			shellClone = shellCasingDepot.Find ("organ" + whichOrgan);
			//this is more random range description than anything else.|| 
			shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
			//then random rotation.
			shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
			//then random scale.
			float bloodScale = Random.Range (1.4f, 1.9f);
			shellClone.localScale = new Vector3 (bloodScale, bloodScale, bloodScale);
			whichOrgan += 1;
			if (whichOrgan > 5) {
				whichOrgan = 1;
			}
			shells.Push (shellClone);
			shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
			shellsY.Push (Random.Range (8.1f, 15.2f));
			shellsSpin.Push (Random.Range (-3.2f, -1.3f));
			shellsMaterial.Push (2);
		}
		
		// Starts at 1 with a bound of 2, so the body runs once and launches a single limb.
		for (loopPiece = 1; loopPiece < 2; loopPiece++) {	
		
			// The depot must hold limb1 to limb5; this method and chainsawDeath draw from the limb pool.
			shellClone = shellCasingDepot.Find ("limb" + whichLimb);
			//this is more random range description than anything else.|| 
			shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
			//then random rotation.
			shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
			//then random scale.
			float bloodScale = Random.Range (1f, 1.3f);
			shellClone.localScale = new Vector3 (bloodScale, bloodScale, bloodScale);
			whichLimb += 1;
			if (whichLimb > 5) {
				whichLimb = 1;
			}
			shells.Push (shellClone);
			shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
			shellsY.Push (Random.Range (8.1f, 15.2f));
			shellsSpin.Push (Random.Range (-3.2f, -1.3f));
			// Limbs are the only pieces with material code 3.
			shellsMaterial.Push (3);
		}
	}

	/// <summary>
	/// Launches seven pieces: one brain, two spleens, three blood drops and one organ, with no
	/// eyeball and no sound. Every vertical speed range here stays between 1.1 and 6.2, well below
	/// the other methods, so the pieces rise only a short way.
	/// </summary>
	public virtual void zombieGutshot (Vector3 whatPosition, float whatDirection)
	{
		Transform shellClone = null;
		shellClone = shellCasingDepot.Find ("brains" + whichBrain);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		//then random rotation.
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		float brainScale = 0;
		brainScale = Random.Range (1.3f, 1.4f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichBrain += 1;
		if (whichBrain > 5) {
			whichBrain = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (-2.2f, 2.2f) + whatDirection);
		shellsY.Push (Random.Range (1.1f, 5.2f));
		shellsSpin.Push (Random.Range (-3.2f, 3.3f));
		shellsMaterial.Push (2);
		
		//spleen
		shellClone = shellCasingDepot.Find ("spleen" + whichSpleen);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1.1f, 1.5f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichSpleen += 1;
		if (whichSpleen > 5) {
			whichSpleen = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (0.2f, 3.2f) + whatDirection);
		shellsY.Push (Random.Range (1.1f, 5.2f));
		shellsSpin.Push (Random.Range (-1.2f, -1.3f));
		shellsMaterial.Push (5);
		
		
		//spleen
		shellClone = shellCasingDepot.Find ("spleen" + whichSpleen);
		//this is more random range description than anything else.|| 
		shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
		shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
		//then random scale.
		brainScale = Random.Range (1.1f, 1.4f);
		shellClone.localScale = new Vector3 (brainScale, brainScale, brainScale);
		whichSpleen += 1;
		if (whichSpleen > 5) {
			whichSpleen = 1;
		}
		shells.Push (shellClone);
		shellsX.Push (Random.Range (-3.2f, -0.2f) + whatDirection);
		shellsY.Push (Random.Range (1.1f, 5.2f));
		shellsSpin.Push (Random.Range (-1.2f, -1.3f));
		shellsMaterial.Push (5);
		
		//blood
		int loopBlood = 0;
		// Three drops here, one fewer than the headshot and goreBomb.
		for (loopBlood = 1; loopBlood < 4; loopBlood++) {	
		
			shellClone = shellCasingDepot.Find ("blood" + whichBlood);
			//this is more random range description than anything else.|| 
			shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
			//then random rotation.
			shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
			//then random scale.
			float bloodScale = Random.Range (0.8f, 1.9f);
			
			shellClone.localScale = new Vector3 (bloodScale, bloodScale, bloodScale);
			whichBlood += 1;
			if (whichBlood > 15) {
				whichBlood = 1;
			}
			shells.Push (shellClone);
			shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
			shellsY.Push (Random.Range (1.1f, 6.2f));
			shellsSpin.Push (777);
			shellsMaterial.Push (4);
		}
		
		int loopPiece = 0;
		// A single pass launches one organ.
		for (loopPiece = 1; loopPiece < 2; loopPiece++) {	
		
			shellClone = shellCasingDepot.Find ("organ" + whichOrgan);
			//this is more random range description than anything else.|| 
			shellClone.position = whatPosition + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0);
			//then random rotation.
			shellClone.localEulerAngles = new Vector3 (shellClone.localEulerAngles.x, shellClone.localEulerAngles.y, Random.Range (0f, 360f));
			//then random scale.
			float bloodScale = Random.Range (1.4f, 1.9f);
			// Organs from this method and from goreBomb scale 1.4 to 1.9, larger than the 1 to 1.3
			// the headshot uses.
			shellClone.localScale = new Vector3 (bloodScale, bloodScale, bloodScale);
			whichOrgan += 1;
			if (whichOrgan > 5) {
				whichOrgan = 1;
			}
			shells.Push (shellClone);
			shellsX.Push (Random.Range (-4.2f, 4.2f) + whatDirection);
			shellsY.Push (Random.Range (1.1f, 5.2f));
			shellsSpin.Push (Random.Range (-3.2f, -1.3f));
			shellsMaterial.Push (2);
		}
	}
}
