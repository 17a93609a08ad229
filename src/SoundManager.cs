/*
 * Gives the game a single point of control over its audio. Each sound is an AudioSource assigned
 * in the inspector, and callers name it through the Sound enum. GetInstance finds and caches the
 * one component, and Start keeps its GameObject alive across scene loads so that cache stays
 * valid. Play and StopSound each map an enum value to its AudioSource through a chain of
 * comparisons. Play skips several sources that are already playing, so music and ambience are not
 * cut back to their start. StopAllSounds and StopAllAlienAnimationSounds stop fixed groups of
 * sources directly.
 */
using UnityEngine;
using System;

/// <summary>
/// Meant to exist once per game. Reach it through GetInstance rather than INSTANCE, since the field
/// stays null until GetInstance has run.
/// </summary>
public class SoundManager : MonoBehaviour {

    /// <summary>
    /// Static cache of the component. In the shown code only GetInstance sets it, and it stays
    /// usable after scene changes because Start marks the object to persist.
    /// </summary>
    public static SoundManager INSTANCE;

    /// <summary>
    /// Each AudioSource is filled in through the Unity inspector. The methods below call them
    /// without null checks (except two in StopAllSounds), so a source left empty makes its call
    /// throw.
    /// </summary>
    public AudioSource Rain;
    public AudioSource Reload;
	/// <summary>
	/// Thunder1 to Thunder3 have no enum values of their own; Sound.THUNDER picks one of them at
	/// random.
	/// </summary>
	public AudioSource Thunder1;
	public AudioSource Thunder2;
	public AudioSource Thunder3;
    public AudioSource HarbourAmbience;
    public AudioSource MenusBG;
	public AudioSource PanicBG;
    public AudioSource BGMusic2;
	public AudioSource Complete;
    public AudioSource MachineGunFire;
	public AudioSource FireWork;
	public AudioSource FireWork2;
	public AudioSource Fail;
	public AudioSource SillyLaugh;
	public AudioSource coin;
	public AudioSource coin1;
	public AudioSource CashRegisterSound;
	public AudioSource CrowdPanic;
	public AudioSource ZoomOn;
	public AudioSource ZoomIn;
	public AudioSource ZoomOff;
	public AudioSource HitImpact;
	public AudioSource PartsScatter;
    public AudioSource typeSound;
	public AudioSource ButtonPress;
	public AudioSource FireSound;
	public AudioSource CrowdCheer;
	public AudioSource HoverStart;
	public AudioSource Hover;
	public AudioSource HoverStop;
    public AudioSource CheckPoint;
    public AudioSource Alien_FireLong;
    public AudioSource alien_idle;
    public AudioSource Alien_Teleport;
    public AudioSource alien_while_keeping_hostage;
    public AudioSource Photon_shots_with_ricochets;
    public AudioSource ufo_takeoff_flying_away;
    public AudioSource alien_death_1;
    public AudioSource alien_death_2;
    public AudioSource copter;
    public AudioSource SlowMo;
    public AudioSource SlowMoOff;
    public AudioSource HeartBeat;

	public AudioSource ArmorPiercing;
	public AudioSource StabalizeGun;
	public AudioSource TargetSpotted;
	public AudioSource BarrettM99Raise;
	public AudioSource SniperFire;

    public AudioSource SuccessfulPurchase;
    public AudioSource EnemyMarked;

    public AudioSource TruckEngine;
    public AudioSource TruckMovement;
    public AudioSource BikeMovement;
	public AudioSource SpecialOffer;
    public AudioSource TutorialPanelPopUpSound;
    public AudioSource BassDrumEffect;
    public AudioSource NotifySoundEffect;
	public AudioSource RoundCompleteSoundEffect;
	public AudioSource RoundFailedSoundEffect;
    public AudioSource PVPUnlockSound;
    public AudioSource HumanMachineGun;

    /// <summary>
    /// Unity stores enum fields by their integer value, so keeping these explicit numbers fixed
    /// keeps inspector-set choices pointing at the same sound when entries are added.
    /// </summary>
    public enum Sound {
        RAIN = 0,
        RELOAD = 1,
		THUNDER = 2,
		MENU_BG = 3,
        PANIC_BG = 4,
        HARBOUR_AMBIENCE = 5,
        COMPLETE = 6,
        FIREWORK = 7,
		FIREWORK2 = 8,
		FAIL = 9,
		BG_MUSIC2 = 10,
		SILLYLAUGH = 11,
		COIN = 12,
		COIN1 = 13,
        CashRegisterSound = 14,
		PANIC = 15,
		ZOOMON = 16,
		ZOOMIN = 17,
		ZOOMOFF = 18,
		HITIMPACT = 19,
		PARTSSCATTER = 20,
        ButtonPress = 21,
		FireSound = 22,
		CROWDCHEER = 23,
		HOVERSTART = 24,
		HOVER = 25,
		HOVERSTOP = 26,
        CHECKPOINT = 27,
        ALIEN_FIRELONG = 28,
        ALIEN_IDLE = 29,
        ALIEN_TELEPORT = 30,
        ALIEN_KEEPING_HOSTAGE = 31,
        PHOTON_SHOTS_WITH_RICOCHETS = 32,
        UFO_TAKEOFF_FLYING_AWAY = 33,
        ALIEN_DEATH_1 = 34,
        ALIEN_DEATH_2 = 35,
        COPTER = 36,
        SLOWMO = 37,
        SlowMoOff = 38,
        HeartBeat = 39,

        ArmorPiercing = 40,
        StabalizeGun = 41,
        TargetSpotted = 42,
        BARRETTM99RAISE = 43,
        SNIPERFIRE = 44,

        SuccessfulPurchase = 45,
        ENEMYMARKED = 46,

        MACHINEGUNFIRE = 47,

        TRUCK_ENGINE_SOUND = 48,
        TRUCK_MOVING_SOUND = 49,
        BIKE_MOVING_SOUND = 50,

		SPECIAL_OFFER_SOUND = 51,
        TutorialPanelPopUpSound =52,
        BassDrumEffect = 53,
        NotifySoundEffect = 54,
		RoundCompleteSoundEffect = 55,
		RoundFailedSoundEffect = 56,
        PVPUnlockSound = 57,
        
        HumanMachineGun = 58
    }

	/// <summary>
	/// Lazy lookup: any call while the cache is null searches the loaded scenes with
	/// FindObjectOfType. If no SoundManager exists it returns null and searches again on the next
	/// call.
	/// </summary>
	public static SoundManager GetInstance(){
		if(INSTANCE == null) {
			INSTANCE = FindObjectOfType<SoundManager> ();
		}
		return INSTANCE;
	}

	// Use this for initialization
	void Start () {
		// Keeps this GameObject when a new scene loads, so INSTANCE is not left pointing at a
		// destroyed component.
		DontDestroyOnLoad(this.gameObject);
	
	}

	/// <summary>
	/// Dispatches by comparing the enum against each value in turn, and each value reaches at most
	/// one branch.
	/// </summary>
	public void Play (Sound sound) {
		if(sound == Sound.RAIN) {
			Rain.Play ();
		} else if (sound == Sound.THUNDER) {
			// Range with int arguments excludes the upper bound, giving 1 to 9. Modulo 3 splits
			// these evenly: 3, 6 and 9 pick Thunder1; 1, 4 and 7 pick Thunder2; 2, 5 and 8 pick
			// Thunder3. Each has a one-in-three chance, and the last else-if is always true when
			// reached.
			int randomThunder = UnityEngine.Random.Range (1, 10);
			if (randomThunder % 3 == 0) {
				Thunder1.Play ();
			} else if (randomThunder % 3 == 1) {
				Thunder2.Play ();
			} else if (randomThunder % 3 == 2) {
				Thunder3.Play ();
			}
		} else if (sound == Sound.MENU_BG) {
            // The isPlaying guard turns repeated requests into no-ops while the track runs,
            // instead of restarting it from the beginning.
            if(!MenusBG.isPlaying)
			MenusBG.Play ();
		} else if (sound == Sound.HARBOUR_AMBIENCE) {
            if(!HarbourAmbience.isPlaying)
                HarbourAmbience.Play ();
        } else if (sound == Sound.BG_MUSIC2) {
            if(!BGMusic2.isPlaying)
                BGMusic2.Play ();
		} else if (sound == Sound.COMPLETE) {
            if(!Complete.isPlaying)
				Complete.Play ();
        } else if (sound == Sound.FIREWORK) {
            if(!FireWork.isPlaying)
				FireWork.Play ();
        } else if (sound == Sound.MACHINEGUNFIRE) {
			// No guard here: AudioSource.Play on a source that is already playing restarts it, so
			// rapid calls retrigger the shot each time.
			MachineGunFire.Play ();
		} else if (sound == Sound.FIREWORK2) {
            if(!FireWork2.isPlaying)
				FireWork2.Play ();
        } else if (sound == Sound.FAIL) {
            if(!Fail.isPlaying)
				Fail.Play ();
        } else if (sound == Sound.RELOAD) {
			// Like the other unguarded branches, every call starts the clip again from its first
			// sample.
			Reload.Play ();
		} else if (sound == Sound.SILLYLAUGH) {
            if(!SillyLaugh.isPlaying)
				SillyLaugh.Play ();
		} else if (sound == Sound.COIN) {
            if(!coin.isPlaying)
				coin.Play ();
		} else if (sound == Sound.COIN1) {
            if(!coin1.isPlaying)
				coin1.Play ();
        } else if (sound == Sound.PANIC) {
            if(!CrowdPanic.isPlaying)
                CrowdPanic.Play ();
		} else if (sound == Sound.ZOOMON) {
            if(!ZoomOn.isPlaying)
				ZoomOn.Play ();
		} else if (sound == Sound.ZOOMIN) {
            if(!ZoomIn.isPlaying)
				ZoomIn.Play ();
		} else if (sound == Sound.ZOOMOFF) {
            if(!ZoomOff.isPlaying)
				ZoomOff.Play ();
		} else if (sound == Sound.HITIMPACT) {
			HitImpact.Play ();
		} else if (sound == Sound.PARTSSCATTER) {
			PartsScatter.Play ();
        } else if (sound == Sound.ButtonPress) {
            ButtonPress.Play();
		} else if (sound == Sound.FireSound) {
			FireSound.Play ();
		} else if (sound == Sound.CROWDCHEER) {
			CrowdCheer.Play ();
		} else if (sound == Sound.HOVERSTART) {
			HoverStart.Play ();
		} else if (sound == Sound.HOVER) {
			Hover.Play ();
		} else if (sound == Sound.HOVERSTOP) {
			HoverStop.Play ();
        } else if (sound == Sound.CHECKPOINT) {
            CheckPoint.Play();
        } else if (sound == Sound.ALIEN_DEATH_1) {
            alien_death_1.Play();
        } else if (sound == Sound.ALIEN_DEATH_2) {
            alien_death_2.Play();
        }else if (sound == Sound.ALIEN_FIRELONG) {
            Alien_FireLong.Play();
        } else if (sound == Sound.ALIEN_IDLE) {
            alien_idle.Play();
        } else if (sound == Sound.ALIEN_KEEPING_HOSTAGE) {
            alien_while_keeping_hostage.Play();
        } else if (sound == Sound.ALIEN_TELEPORT) {
            Alien_Teleport.Play();
        } else if (sound == Sound.UFO_TAKEOFF_FLYING_AWAY) {
            ufo_takeoff_flying_away.Play();
        } else if (sound == Sound.PHOTON_SHOTS_WITH_RICOCHETS) {
            Photon_shots_with_ricochets.Play();
        } else if (sound == Sound.COPTER) {
            copter.Play();
        } else if (sound == Sound.SLOWMO) {
            SlowMo.Play();
		} else if (sound == Sound.SlowMoOff) {
			SlowMoOff.Play();
		} else if (sound == Sound.HeartBeat) {
			HeartBeat.Play();
		}else if (sound == Sound.ArmorPiercing) {
			ArmorPiercing.Play();
		}else if(sound == Sound.StabalizeGun){
			StabalizeGun.Play();
		}else if(sound == Sound.TargetSpotted){
			TargetSpotted.Play();
		}else if(sound == Sound.BARRETTM99RAISE){
			BarrettM99Raise.Play();
        } else if (sound == Sound.PANIC_BG) {
            PanicBG.Play();
        } else if (sound == Sound.SuccessfulPurchase) {
            SuccessfulPurchase.Play();
        } else if (sound == Sound.ENEMYMARKED) {
            EnemyMarked.Play();
        } else if (sound == Sound.SNIPERFIRE) {
            SniperFire.Play();
        }else if(sound == Sound.TRUCK_ENGINE_SOUND){
            TruckEngine.Play();
        } else if (sound == Sound.TRUCK_MOVING_SOUND) {
            TruckMovement.Play();
        } else if (sound == Sound.BIKE_MOVING_SOUND) {
            BikeMovement.Play();
        } else if (sound == Sound.CashRegisterSound) {
            CashRegisterSound.Play();
        } else if (sound == Sound.SPECIAL_OFFER_SOUND) {
			SpecialOffer.Play();
		} else if (sound == Sound.TutorialPanelPopUpSound) {
            TutorialPanelPopUpSound.Play();
		}else if (sound == Sound.BassDrumEffect) {
			BassDrumEffect.Play();
		}else if (sound == Sound.NotifySoundEffect) {
			NotifySoundEffect.Play();
		}else if (sound == Sound.RoundCompleteSoundEffect) {
			RoundCompleteSoundEffect.Play();
		}else if(sound == Sound.RoundFailedSoundEffect){
			RoundFailedSoundEffect.Play();
        } else if (sound == Sound.PVPUnlockSound) {
            PVPUnlockSound.Play();
        } else if (sound == Sound.HumanMachineGun) {
            HumanMachineGun.Play();
        }
		 
	}

	/// <summary>
	/// Mirrors Play but only calls Stop. Stop on a source that is not playing has no effect, so
	/// calling it twice does nothing more.
	/// </summary>
	public void StopSound (Sound sound){
		if(sound == Sound.RAIN) {
			Rain.Stop();
		} else if (sound == Sound.THUNDER) {
			// Play picks one of the three at random, so all three are stopped.
			Thunder1.Stop ();
			Thunder2.Stop ();
			Thunder3.Stop ();
		} else if (sound == Sound.MENU_BG) {
			// After Stop, the next Play starts the clip from the beginning rather than resuming.
			MenusBG.Stop ();
		} else if (sound == Sound.COMPLETE) {
			Complete.Stop ();
		} else if (sound == Sound.FIREWORK) {
			FireWork.Stop ();
		} else if (sound == Sound.FIREWORK2) {
			FireWork2.Stop ();
		} else if (sound == Sound.FAIL) {
			Fail.Stop ();
		} else if (sound == Sound.BG_MUSIC2) {
			BGMusic2.Stop ();
		} else if (sound == Sound.SILLYLAUGH) {
			SillyLaugh.Stop ();
		} else if (sound == Sound.COIN) {
			coin.Stop ();
		} else if (sound == Sound.PANIC) {
			CrowdPanic.Stop ();
		} else if (sound == Sound.ZOOMON) {
            ZoomOn.Stop();
		} else if (sound == Sound.ZOOMIN) {
            ZoomIn.Stop();
		} else if (sound == Sound.ZOOMOFF) {
            ZoomOff.Stop();
		}  else if (sound == Sound.CROWDCHEER) {
			CrowdCheer.Stop ();
		} else if (sound == Sound.HOVERSTART) {
			HoverStart.Stop ();
		} else if (sound == Sound.HOVER) {
			Hover.Stop ();
		} else if (sound == Sound.HOVERSTOP) {
			HoverStop.Stop ();
		} else if (sound == Sound.CHECKPOINT) {
			CheckPoint.Stop();
		} else if (sound == Sound.ALIEN_DEATH_1) {
			alien_death_1.Stop();
		} else if (sound == Sound.ALIEN_DEATH_2) {
			alien_death_2.Stop();
		} else if (sound == Sound.ALIEN_FIRELONG) {
			Alien_FireLong.Stop();
		} else if (sound == Sound.ALIEN_IDLE) {
			alien_idle.Stop();
		} else if (sound == Sound.ALIEN_KEEPING_HOSTAGE) {
			alien_while_keeping_hostage.Stop();
		} else if (sound == Sound.ALIEN_TELEPORT) {
			Alien_Teleport.Stop();
		} else if (sound == Sound.UFO_TAKEOFF_FLYING_AWAY) {
			ufo_takeoff_flying_away.Stop();
		} else if (sound == Sound.PHOTON_SHOTS_WITH_RICOCHETS) {
			Photon_shots_with_ricochets.Stop();
		} else if (sound == Sound.COPTER) {
			copter.Stop();
		} else if (sound == Sound.SLOWMO) {
			SlowMo.Stop();
		} else if (sound == Sound.SlowMoOff) {
			SlowMoOff.Stop();
		} else if (sound == Sound.HeartBeat) {
			HeartBeat.Stop();
		}else if (sound == Sound.TargetSpotted) {
			TargetSpotted.Stop();
		}else if(sound == Sound.BARRETTM99RAISE){
			BarrettM99Raise.Stop();
		}else if(sound == Sound.PANIC_BG){
			PanicBG.Stop();
		}else if (sound == Sound.SuccessfulPurchase) {
            SuccessfulPurchase.Stop();
		}else if(sound == Sound.TRUCK_ENGINE_SOUND){
			TruckEngine.Stop();
		} else if (sound == Sound.TRUCK_MOVING_SOUND) {
			TruckMovement.Stop();
		} else if (sound == Sound.BIKE_MOVING_SOUND) {
			BikeMovement.Stop();
		} else if (sound == Sound.CashRegisterSound) {
			CashRegisterSound.Stop();
		} else if (sound == Sound.SPECIAL_OFFER_SOUND) {
			SpecialOffer.Stop();
		} else if (sound == Sound.TutorialPanelPopUpSound) {
			TutorialPanelPopUpSound.Stop();
        } else if (sound == Sound.PVPUnlockSound) {
            PVPUnlockSound.Stop();
        } else if (sound == Sound.HARBOUR_AMBIENCE) {
            HarbourAmbience.Stop();
        } else if (sound == Sound.RELOAD) {
            Reload.Stop();
        } else if (sound == Sound.MACHINEGUNFIRE) {
            MachineGunFire.Stop();
        } else if (sound == Sound.COIN1) {
            coin1.Stop();
        } else if (sound == Sound.HITIMPACT) {
            HitImpact.Stop();
        } else if (sound == Sound.PARTSSCATTER) {
            PartsScatter.Stop();
        } else if (sound == Sound.ButtonPress) {
            ButtonPress.Stop();
        } else if (sound == Sound.FireSound) {
            FireSound.Stop();
        } else if (sound == Sound.ArmorPiercing) {
            ArmorPiercing.Stop();
        } else if (sound == Sound.StabalizeGun) {
            StabalizeGun.Stop();
        } else if (sound == Sound.ENEMYMARKED) {
            EnemyMarked.Stop();
        } else if (sound == Sound.SNIPERFIRE) {
            SniperFire.Stop();
        } else if (sound == Sound.BassDrumEffect) {
            BassDrumEffect.Stop();
        } else if (sound == Sound.NotifySoundEffect) {
            NotifySoundEffect.Stop();
        } else if (sound == Sound.RoundCompleteSoundEffect) {
            RoundCompleteSoundEffect.Stop();
        } else if (sound == Sound.RoundFailedSoundEffect) {
            RoundFailedSoundEffect.Stop();
        } else if (sound == Sound.HumanMachineGun) {
            HumanMachineGun.Stop();
        }
	}

	/// <summary>
	/// Stops a fixed list of sources in order. The list is kept apart from the enum, so a new
	/// source has to be added here by hand to be covered.
	/// </summary>
	public void StopAllSounds(){
        Rain.Stop();
		Thunder1.Stop ();
		Thunder2.Stop ();
		Thunder3.Stop ();
		MenusBG.Stop ();
		HarbourAmbience.Stop ();
		PanicBG.Stop ();
		Complete.Stop ();
		BGMusic2.Stop ();
		SillyLaugh.Stop ();
		coin.Stop ();
		CrowdPanic.Stop ();
		ZoomOn.Stop ();
		ZoomIn.Stop ();
		ZoomOff.Stop ();
		ButtonPress.Stop ();
		CrowdCheer.Stop ();
		CheckPoint.Stop();
		alien_death_1.Stop();
		alien_death_2.Stop();
		Alien_FireLong.Stop();
		alien_idle.Stop();
		Alien_Teleport.Stop();
		alien_while_keeping_hostage.Stop();
		Photon_shots_with_ricochets.Stop();
		ufo_takeoff_flying_away.Stop();
		copter.Stop();
		// SlowMo and FireWork are the only sources checked for null. Any other unassigned field
		// throws at its line and leaves the sources after it still playing.
		if (SlowMo != null) {
			SlowMo.Stop ();
		}
		HeartBeat.Stop();
		if (FireWork != null) {
			FireWork.Stop ();
		}
		FireWork2.Stop ();
		Fail.Stop ();
		TruckEngine.Stop ();
		TruckMovement.Stop ();
		BikeMovement.Stop ();
		SpecialOffer.Stop ();
        PVPUnlockSound.Stop();
		MachineGunFire.Stop ();
		HumanMachineGun.Stop ();
	}

	/// <summary>
	/// Stops only the eight alien sources, leaving music, ambience and every other effect running.
	/// </summary>
	public void StopAllAlienAnimationSounds()
	{
		alien_death_1.Stop();
		alien_death_2.Stop();
		Alien_FireLong.Stop();
		alien_idle.Stop();
		Alien_Teleport.Stop();
		alien_while_keeping_hostage.Stop();
		Photon_shots_with_ricochets.Stop();
		ufo_takeoff_flying_away.Stop();
	}
}
