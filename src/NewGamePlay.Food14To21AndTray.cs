/*
 * Handles taps on food boxes 14 to 21, on the dustbin and on the hand button, all through fields
 * shared on NewGamePlay. A food tap appends its box index to MakingIndex, shows that box's sprite
 * in the next TrayIngredients slot, and may take one from the FoodTextValue count saved in
 * PlayerPrefs. The dustbin hides the tray, empties MakingIndex and adds the thrown count to saved
 * achievement counters. The hand button sorts MakingIndex, activates MakingTrayItem and starts the
 * WaitForItemPrepare coroutine; while MakingTrayItem is active, food, dustbin and hand taps are
 * refused with a popup. The tutorial moves level_tutorial_value from 0 to -5 across these taps.
 */
using System;
using UnityEngine;

public partial class NewGamePlay : MonoBehaviour
{
    /// <summary>
    /// Works on array index 13 of FoodTextValue, FoodLockValue, FoodBox and FoodBoxLabel. The steps
    /// run in a fixed order: the quiet exits, the busy check, the add to the tray, and then either
    /// the locked popup or the tap sound. A locked box has a FoodLockValue of 0, so it skips the
    /// add and reaches the popup.
    /// </summary>
    public void OnFood_14()
    {
        // Returns with no popup or sound when WhichDeliveryPerform holds this box's own index.
        // Each food handler here compares against its own index in the same way.
        if (LevelDataManager.WhichDeliveryPerform == 13)
        {
            return;
        }

        // Any value above -1 stops the tap before any state changes, so ingredients can be added
        // only while it is -1 or lower.
        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        // This check comes before the add, so MakingIndex cannot grow while a burger is being
        // prepared. The tap only shows a popup and plays the lock sound.
        if (MakingTrayItem.activeSelf)
        {
            // The popup is spawned at world position (0, -650, 0) and then parented under
            // Panel_Dialog. Setting transform.parent this way keeps the world scale, so localScale
            // is reset to one to size the popup relative to the dialog.
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        // An ingredient is added only while MakingIndex has fewer than CurrentItmLength entries.
        // With CurrentItmLength 4 and four items already on the tray, the tap adds nothing and
        // falls through to the lock check and the sound. A null MakingIndex also skips the add.
        if (MakingIndex != null && MakingIndex.Count < CurrentItmLength)
        {
            // Both the stock count and the lock value must be positive. An unlocked box with a
            // count of 0 adds nothing, but it still plays the tap sound below.
            if (LevelDataManager.FoodTextValue[13] > 0 && LevelDataManager.FoodLockValue[13] > 0)
            {
                // The flag is set only when an ingredient is really added, not on refused taps.
                LevelDataManager.AnyActionPerformForEnergy = 1;
                MakingIndex.Add(13);
                // After Add, Count - 1 is the position of the new entry. With two items already on
                // the tray, Count becomes 3 and slot 2 is shown. TrayIngredients needs at least
                // CurrentItmLength slots for this index to stay in range.
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[13].GetComponent<UI2DSprite>().sprite2D;
                // Resizes the slot widget to the native size of the copied sprite, because boxes
                // can use sprites of different sizes.
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
                // When ItemReffiledNotWork is nonzero, the count is neither decremented nor saved.
                // The ingredient is then placed without using up stock.
                if (LevelDataManager.ItemReffiledNotWork == 0)
                {
                    LevelDataManager.FoodTextValue[13] -= 1;
                    // The whole FoodTextValue array is saved after each use so the count survives
                    // a restart. The label is refreshed to the new number afterward.
                    PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
                    FoodBoxLabel[13].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[13].ToString();
                }

                // Checked after the decrement. A count that drops from 1 to 0 empties the box fill
                // and shows its PlusObject child; any other count restores the full fill and hides
                // that child.
                if (LevelDataManager.FoodTextValue[13] == 0)
                {
                    FoodBox[13].GetComponent<UI2DSprite>().fillAmount = 0f;
                    FoodBox[13].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[13].GetComponent<UI2DSprite>().fillAmount = 1f;
                    FoodBox[13].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
            }
        }

        // Runs whether or not anything was added. A locked box never passes the add check, so this
        // is where it reports itself, using its entry in ShopScript.LockedDescriptionName. It then
        // returns before the normal food sound.
        if (LevelDataManager.FoodLockValue[13] == 0)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[13], 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        // Reached only by unlocked boxes, including taps that added nothing because the tray was
        // full or the count was 0.
        soundManager.FoodSoundPlay_2();
    }

    /// <summary>
    /// Same flow as OnFood_14, but keyed to index 14 in every array and in the WhichDeliveryPerform
    /// comparison.
    /// </summary>
    public void OnFood_15()
    {
        if (LevelDataManager.WhichDeliveryPerform == 14)
        {
            return;
        }

        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        // The capacity check runs before the stock check. A full tray therefore never reduces
        // FoodTextValue[14], even when stock remains.
        if (MakingIndex != null && MakingIndex.Count < CurrentItmLength)
        {
            if (LevelDataManager.FoodTextValue[14] > 0 && LevelDataManager.FoodLockValue[14] > 0)
            {
                LevelDataManager.AnyActionPerformForEnergy = 1;
                MakingIndex.Add(14);
                // The slot index follows the list length. The first ingredient goes to slot 0,
                // which OnDustbinButton and OnHandButton read to tell whether the tray is empty.
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[14].GetComponent<UI2DSprite>().sprite2D;
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
                if (LevelDataManager.ItemReffiledNotWork == 0)
                {
                    LevelDataManager.FoodTextValue[14] -= 1;
                    PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
                    FoodBoxLabel[14].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[14].ToString();
                }

                // This runs even when the decrement was skipped, so the box display is brought
                // back in line with the stored count on every successful add.
                if (LevelDataManager.FoodTextValue[14] == 0)
                {
                    FoodBox[14].GetComponent<UI2DSprite>().fillAmount = 0f;
                    FoodBox[14].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[14].GetComponent<UI2DSprite>().fillAmount = 1f;
                    FoodBox[14].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
            }
        }

        // FoodLockValue[14] of 0 shows the locked text for this box and returns before
        // FoodSoundPlay_2.
        if (LevelDataManager.FoodLockValue[14] == 0)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[14], 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        soundManager.FoodSoundPlay_2();
    }

    /// <summary>
    /// Same flow as OnFood_14, keyed to index 15.
    /// </summary>
    public void OnFood_16()
    {
        if (LevelDataManager.WhichDeliveryPerform == 15)
        {
            return;
        }

        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        // MakingIndex may hold the same index more than once. Tapping this box three times, with
        // enough room and stock, adds 15 three times and fills three slots.
        if (MakingIndex != null && MakingIndex.Count < CurrentItmLength)
        {
            if (LevelDataManager.FoodTextValue[15] > 0 && LevelDataManager.FoodLockValue[15] > 0)
            {
                LevelDataManager.AnyActionPerformForEnergy = 1;
                MakingIndex.Add(15);
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[15].GetComponent<UI2DSprite>().sprite2D;
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
                if (LevelDataManager.ItemReffiledNotWork == 0)
                {
                    // For example, a count of 2 becomes 1. The label shows "1", and the fill stays
                    // at 1 because the count is still above 0.
                    LevelDataManager.FoodTextValue[15] -= 1;
                    PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
                    FoodBoxLabel[15].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[15].ToString();
                }

                if (LevelDataManager.FoodTextValue[15] == 0)
                {
                    FoodBox[15].GetComponent<UI2DSprite>().fillAmount = 0f;
                    FoodBox[15].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[15].GetComponent<UI2DSprite>().fillAmount = 1f;
                    FoodBox[15].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
            }
        }

        // A locked tap also plays LockFoodSoundPlay, the same sound as the busy refusal, instead
        // of FoodSoundPlay_2.
        if (LevelDataManager.FoodLockValue[15] == 0)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[15], 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        soundManager.FoodSoundPlay_2();
    }

    /// <summary>
    /// Same flow as OnFood_14, keyed to index 16.
    /// </summary>
    public void OnFood_17()
    {
        if (LevelDataManager.WhichDeliveryPerform == 16)
        {
            return;
        }

        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        // No ingredient is placed unless both checks pass. A tap that fails them leaves
        // MakingIndex and the tray slots unchanged.
        if (MakingIndex != null && MakingIndex.Count < CurrentItmLength)
        {
            if (LevelDataManager.FoodTextValue[16] > 0 && LevelDataManager.FoodLockValue[16] > 0)
            {
                LevelDataManager.AnyActionPerformForEnergy = 1;
                MakingIndex.Add(16);
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[16].GetComponent<UI2DSprite>().sprite2D;
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
                if (LevelDataManager.ItemReffiledNotWork == 0)
                {
                    // The decrement cannot go below 0 here, because the enclosing check requires a
                    // count above 0.
                    LevelDataManager.FoodTextValue[16] -= 1;
                    PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
                    FoodBoxLabel[16].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[16].ToString();
                }

                if (LevelDataManager.FoodTextValue[16] == 0)
                {
                    FoodBox[16].GetComponent<UI2DSprite>().fillAmount = 0f;
                    FoodBox[16].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[16].GetComponent<UI2DSprite>().fillAmount = 1f;
                    FoodBox[16].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
            }
        }

        // The locked popup reads ShopScript.LockedDescriptionName at this box's index, so that
        // array must have an entry at index 16.
        if (LevelDataManager.FoodLockValue[16] == 0)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[16], 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        soundManager.FoodSoundPlay_2();
    }

    /// <summary>
    /// Same flow as OnFood_14, keyed to index 17.
    /// </summary>
    public void OnFood_18()
    {
        if (LevelDataManager.WhichDeliveryPerform == 17)
        {
            return;
        }

        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        // Uses the same capacity rule as the other food handlers, so all boxes share the
        // CurrentItmLength limit, whichever box is tapped.
        if (MakingIndex != null && MakingIndex.Count < CurrentItmLength)
        {
            if (LevelDataManager.FoodTextValue[17] > 0 && LevelDataManager.FoodLockValue[17] > 0)
            {
                LevelDataManager.AnyActionPerformForEnergy = 1;
                MakingIndex.Add(17);
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[17].GetComponent<UI2DSprite>().sprite2D;
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
                if (LevelDataManager.ItemReffiledNotWork == 0)
                {
                    LevelDataManager.FoodTextValue[17] -= 1;
                    PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
                    FoodBoxLabel[17].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[17].ToString();
                }

                // FindChild looks up the PlusObject child by name on each call. The box prefab
                // must keep a direct child with that exact name.
                if (LevelDataManager.FoodTextValue[17] == 0)
                {
                    FoodBox[17].GetComponent<UI2DSprite>().fillAmount = 0f;
                    FoodBox[17].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[17].GetComponent<UI2DSprite>().fillAmount = 1f;
                    FoodBox[17].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
            }
        }

        if (LevelDataManager.FoodLockValue[17] == 0)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[17], 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        soundManager.FoodSoundPlay_2();
    }

    /// <summary>
    /// Same flow as OnFood_14, keyed to index 18.
    /// </summary>
    public void OnFood_19()
    {
        if (LevelDataManager.WhichDeliveryPerform == 18)
        {
            return;
        }

        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        if (MakingIndex != null && MakingIndex.Count < CurrentItmLength)
        {
            // The stock and lock values come from static LevelDataManager arrays, so a change here
            // is seen by any other code that reads them.
            if (LevelDataManager.FoodTextValue[18] > 0 && LevelDataManager.FoodLockValue[18] > 0)
            {
                LevelDataManager.AnyActionPerformForEnergy = 1;
                MakingIndex.Add(18);
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[18].GetComponent<UI2DSprite>().sprite2D;
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
                if (LevelDataManager.ItemReffiledNotWork == 0)
                {
                    // FoodTextValue is saved as one array, so each use rewrites the counts of all
                    // boxes, not only this one.
                    LevelDataManager.FoodTextValue[18] -= 1;
                    PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
                    FoodBoxLabel[18].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[18].ToString();
                }

                if (LevelDataManager.FoodTextValue[18] == 0)
                {
                    FoodBox[18].GetComponent<UI2DSprite>().fillAmount = 0f;
                    FoodBox[18].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[18].GetComponent<UI2DSprite>().fillAmount = 1f;
                    FoodBox[18].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
            }
        }

        if (LevelDataManager.FoodLockValue[18] == 0)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[18], 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        soundManager.FoodSoundPlay_2();
    }

    /// <summary>
    /// Same flow as OnFood_14, keyed to index 19.
    /// </summary>
    public void OnFood_20()
    {
        if (LevelDataManager.WhichDeliveryPerform == 19)
        {
            return;
        }

        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        if (MakingIndex != null && MakingIndex.Count < CurrentItmLength)
        {
            // Index 19 must exist in FoodTextValue, FoodLockValue, FoodBox, FoodBoxLabel and
            // ShopScript.LockedDescriptionName.
            if (LevelDataManager.FoodTextValue[19] > 0 && LevelDataManager.FoodLockValue[19] > 0)
            {
                LevelDataManager.AnyActionPerformForEnergy = 1;
                MakingIndex.Add(19);
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[19].GetComponent<UI2DSprite>().sprite2D;
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
                if (LevelDataManager.ItemReffiledNotWork == 0)
                {
                    LevelDataManager.FoodTextValue[19] -= 1;
                    PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
                    FoodBoxLabel[19].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[19].ToString();
                }

                if (LevelDataManager.FoodTextValue[19] == 0)
                {
                    FoodBox[19].GetComponent<UI2DSprite>().fillAmount = 0f;
                    FoodBox[19].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[19].GetComponent<UI2DSprite>().fillAmount = 1f;
                    FoodBox[19].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
            }
        }

        // Unlocked taps skip this branch and end with FoodSoundPlay_2.
        if (LevelDataManager.FoodLockValue[19] == 0)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[19], 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        soundManager.FoodSoundPlay_2();
    }

    /// <summary>
    /// Tap handler for food box 21, at index 20.
    /// </summary>
    public void OnFood_21()
    {
        // Uses the same early exits as the other boxes, with 20 as this box's index.
        if (LevelDataManager.WhichDeliveryPerform == 20)
        {
            return;
        }

        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);

            soundManager.LockFoodSoundPlay();
            return;
        }

        // Under the same capacity rule, a tray already at CurrentItmLength leaves index 20 unused
        // and only plays the tap sound, or shows the locked text if the box is locked.
        if (MakingIndex != null && MakingIndex.Count < CurrentItmLength)
        {
            if (LevelDataManager.FoodTextValue[20] > 0 && LevelDataManager.FoodLockValue[20] > 0)
            {
                LevelDataManager.AnyActionPerformForEnergy = 1;
                MakingIndex.Add(20);
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[20].GetComponent<UI2DSprite>().sprite2D;
                TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
                if (LevelDataManager.ItemReffiledNotWork == 0)
                {
                    // The count falls by one only on a successful add while ItemReffiledNotWork is
                    // 0.
                    LevelDataManager.FoodTextValue[20] -= 1;
                    PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
                    FoodBoxLabel[20].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[20].ToString();
                }

                if (LevelDataManager.FoodTextValue[20] == 0)
                {
                    FoodBox[20].GetComponent<UI2DSprite>().fillAmount = 0f;
                    FoodBox[20].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[20].GetComponent<UI2DSprite>().fillAmount = 1f;
                    FoodBox[20].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
            }
        }

        // The lock check comes last, so a locked tap leaves the tray untouched and reports the
        // box's locked description.
        if (LevelDataManager.FoodLockValue[20] == 0)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[20], 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        soundManager.FoodSoundPlay_2();
    }

    public void OnCandy_1()
    {
        LevelDataManager.Logger("candy 1");

        if (LevelCompletedOrNot > -1)
        {
            return;
        }
    }

    public void OnCandy_2()
    {
        if (LevelCompletedOrNot > -1)
        {
            return;
        }
    }

    public void OnCandy_3()
    {
        if (LevelCompletedOrNot > -1)
        {
            return;
        }
    }

    /// <summary>
    /// Discards the ingredients on the tray. A tap is refused while a burger is being prepared or
    /// when the tray is empty; otherwise it hides all slots, empties MakingIndex, adds the number
    /// thrown to three achievement counters and may advance the tutorial.
    /// </summary>
    public void OnDustbinButton()
    {
        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        // While MakingTrayItem is active, the tray slots are already hidden. This tap only shows
        // "Nothing to throw." and the lock sound.
        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Nothing to throw.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        // The food handlers fill slot 0 first, so an inactive slot 0 means no ingredient has been
        // placed.
        if (!TrayIngredients[0].activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Nothing to throw.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }
        // Hides every slot, not only the used ones, so no stale sprite stays visible.
        for (int i = 0; i < TrayIngredients.Length; i++)
        {
            TrayIngredients[i].SetActive(false);
        }

        LevelDataManager.AnyActionPerformForEnergy = 1;

        soundManager.DustbinSoundPlay();

        // The count is read before Clear, because it is the amount credited to the achievements
        // below. TrimExcess then releases the list's spare capacity.
        int thrownCount = MakingIndex.Count;
        MakingIndex.Clear();
        MakingIndex.TrimExcess();

        // Each of counters 17, 18 and 19 grows only while its value is in the range 0 to 50, 0 to
        // 250 or 0 to 500, upper bound excluded. The check comes before the add, so a counter can
        // pass its limit: 48 plus 3 thrown gives 51, after which counter 17 stops growing.
        // ValueArray and AchiMentValueArray get the same amount, and both are saved after each
        // change.
        if (LevelDataManager.ValueArray[17] >= 0 && LevelDataManager.ValueArray[17] < 50)
        {
            LevelDataManager.ValueArray[17] += thrownCount;
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
            LevelDataManager.AchiMentValueArray[17] += thrownCount;
            PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
		}
        if (LevelDataManager.ValueArray[18] >= 0 && LevelDataManager.ValueArray[18] < 250)
        {
            LevelDataManager.ValueArray[18] += thrownCount;
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
            LevelDataManager.AchiMentValueArray[18] += thrownCount;
            PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
		}
        if (LevelDataManager.ValueArray[19] >= 0 && LevelDataManager.ValueArray[19] < 500)
        {
            LevelDataManager.ValueArray[19] += thrownCount;
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
            LevelDataManager.AchiMentValueArray[19] += thrownCount;
            PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
        }
        // The first throw while level_tutorial_value is 0 moves it to -5 and raises AllButtons[4]
        // to depth 5. It then hands TutFirstFoodBox to LeanTween with zero delay instead of
        // calling it directly. OnHandButton checks for -5.
        if (LevelDataManager.level_tutorial_value == 0)
        {
            LevelDataManager.level_tutorial_value = -5;
            AllButtons[4].GetComponent<UI2DSprite>().depth = 5;

            LeanTween.delayedCall(TutorialOn.gameObject, 0, () =>
            {
                TutFirstFoodBox();
            });
        }
    }

    /// <summary>
    /// Starts preparing the tray contents. A tap is refused while preparation is active or the tray
    /// is empty; otherwise it sorts MakingIndex, marks the tray busy, updates the tutorial, hides
    /// the slots and starts WaitForItemPrepare.
    /// </summary>
    public void OnHandButton()
    {
        if (LevelCompletedOrNot > -1)
        {
            return;
        }

        if (MakingTrayItem.activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
            return;
        }

        // Slot 0 being inactive means nothing has been added yet, so the player is told to add
        // ingredients.
        if (!TrayIngredients[0].activeSelf)
        {
            GameObject popup = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
            popup.transform.parent = Panel_Dialog.transform;
            popup.transform.localScale = Vector3.one;
            popup.GetComponent<PopupAchievement>().ShowPopup("Add Ingredients", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();

            return;
        }

        LevelDataManager.AnyActionPerformForEnergy = 1;

        soundManager.MakingSoundPlay();

        // Sorts ascending, so the list no longer shows the order of taps. Taps on boxes 17, 13 and
        // 15 become 13, 15, 17.
        MakingIndex.Sort();
        // From this point, food, dustbin and hand taps take their busy-refusal branches until
        // MakingTrayItem is deactivated.
        MakingTrayItem.SetActive(true);

        // Runs for tutorial value 0, and for -5, which is set after a dustbin throw. Both cases
        // move the arrow, set the tutorial text and raise AllButtons[2] to depth 5. At -5 the box
        // and girl are hidden and then tweened with false; at 0 they are tweened with true.
        if (LevelDataManager.level_tutorial_value == 0 || LevelDataManager.level_tutorial_value == -5)
        {

            TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(90f, 15f, 0f);
            TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
            TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
            LevelDataManager.Logger("hello this is number nine");
            TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Hold on.Burger will need some time to prepare.";

            AllButtons[2].GetComponent<UI2DSprite>().depth = 5;
            if (LevelDataManager.level_tutorial_value == -5)
            {
                TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
                TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, false);
            }
            else
            {
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
            }
        }

        // MakingIndex is left intact here, unlike in OnDustbinButton, and only the slot visuals
        // are cleared.
        for (int i = 0; i < TrayIngredients.Length; i++)
        {
            TrayIngredients[i].SetActive(false);
        }

        // Started last, after the sorted list, the busy flag and the hidden slots are all in
        // place.
        StartCoroutine(WaitForItemPrepare());

    }
}
