/*
 * Grants a Stuff reward either by applying it to a StuffInitializer and saving it, or through the
 * unlock-and-popup path of GameplayResources.addReward. addStuff can be called directly or fired
 * by a layer-filtered trigger. Afterwards it raises the used count of a RandomSpawner on the
 * parent object, then optionally plays a sound.
 */
using UnityEngine;

public class AddCustomStuff : MonoBehaviour
{

    public bool isInstant = true; //true - sets index in stuffinit, false - adds to available items
    public bool isUnlocking = true;

    public RewardData rewardToGive;
    public bool isSelecting = false; //selects item 
    public StuffInitializer stuffInitializer;
    
    public bool useTrigger;
    public bool destroyOnCollision;
    public LayerMask triggerMask;
    public bool playSound;
    public AnimationSoundSerialized sound;
    public void addStuff()
    {
        //if not stuff, break
        if (rewardToGive.type != RewardData.RewardType.Stuff) return;

        // Only Stuff rewards reach this point; any other type also skips the spawner count and the
        // sound.
        if (isInstant)
        {
            if (stuffInitializer != null)
            {
                // Only Hat, Glasses and Collar are equipped here; other stuff types are still
                // saved below when isUnlocking is set.
                if (rewardToGive.stuffType == PrefsKeys.StuffType.Hat)
                {
                    stuffInitializer.initializeHat(rewardToGive.stuffIndex);
                }
                else if (rewardToGive.stuffType == PrefsKeys.StuffType.Glasses)
                {
                    stuffInitializer.initializeGlasses(rewardToGive.stuffIndex);
                }
                else if (rewardToGive.stuffType == PrefsKeys.StuffType.Collar)
                {
                    stuffInitializer.initializeCollar(rewardToGive.stuffIndex);
                }
            }

            if (isUnlocking)
            {
                PrefsKeys.saveStuffKey(rewardToGive.stuffType, rewardToGive.stuffIndex, PrefsKeys.StuffKey.Unlocked, true);
                PrefsKeys.saveStuffKey(rewardToGive.stuffType, rewardToGive.stuffIndex, PrefsKeys.StuffKey.Visible, true);

                if (isSelecting)
                {
                    PrefsKeys.setSelectedStuff(rewardToGive.stuffType, rewardToGive.stuffIndex);
                }
            }
        }
        else //not instant - add it to inventory/unlock
        {
            // With both isInstant and isUnlocking false nothing is saved, yet the spawner count
            // below still rises.
            if (isUnlocking)
            {
                if (isSelecting)
                {
                    PrefsKeys.saveStuffKey(rewardToGive.stuffType, rewardToGive.stuffIndex, PrefsKeys.StuffKey.Unlocked, true);
                    PrefsKeys.saveStuffKey(rewardToGive.stuffType, rewardToGive.stuffIndex, PrefsKeys.StuffKey.Visible, true);
                    PrefsKeys.setSelectedStuff(rewardToGive.stuffType, rewardToGive.stuffIndex);
                }
                else //show 
                {
                    // addReward saves and shows its popup only for items not yet unlocked, so a
                    // repeat grant of the same item is silent.
                    GameplayResources.Instance.addReward(rewardToGive);
                }
            }
        }
        //decrease random spawner used items count
        Transform group = transform.parent; //custom adds to spawn point group, which holds the spawner
        if (group != null)
        {
            RandomSpawner gSpawner = group.GetComponent<RandomSpawner>();
            if (gSpawner != null)
            {
                gSpawner.addUsedCount(1);
            }
        }

        if (playSound && sound != null) CharacterSounds.playCustomSound(this.sound, this.gameObject);
    }

    void OnTriggerEnter(Collider col)
    {
        if (!useTrigger) return;
        int layerInt = col.gameObject.layer;
        // The collider's layer bit is tested against the mask, e.g. layer 8 gives 1 << 8 = 256.
        if ((1 << layerInt & triggerMask.value) != 0)
        {
            addStuff();
            // The object is removed only after the reward has been granted.
            if (destroyOnCollision) Destroy(this.gameObject);
        }

    }
}
