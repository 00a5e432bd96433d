/*
 * Tracks one car's quest parts in an inspector-set bool list and saves completion flags under keys
 * built from the carType name. RegisterQuestPartCompleted marks a part. When every part is done
 * and completion was not saved before, it writes a key for each part, raises
 * OnCarCollectionCompleted and saves IsCompleted. Reads go to PlayerPrefs directly, while writes
 * go through GamePrefs, which saves at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CarCollectionInfo : MonoBehaviour
{
    public CarType carType;
    public int TotalPartsToCompleteQuest;
    public event CarCollectionCompletedDelegate OnCarCollectionCompleted;
    /// <summary>
    /// True if the saved all-complete flag is set, otherwise if every list entry is true. An empty
    /// list counts as complete, since All is true on no items.
    /// </summary>
    private bool AreAllPartsCompleted
    {
        get
        {
            // A missing key reads as 0, which converts to false.
            bool wasSaveInPrefs = Convert.ToBoolean(PlayerPrefs.GetInt(carType + "all complted"));
            if (wasSaveInPrefs)
            {
                return true;
            }
            return ArePartsCompletedList.All(questPart => questPart == true);
        }
        set { GamePrefs.SetInt(carType + "all complted", Convert.ToInt32(value)); }
    }

    public bool IsCompleted
    {
        // For Audi the key is "AudiisCompleted".
        get { return Convert.ToBoolean(PlayerPrefs.GetInt(carType + "isCompleted")); }
        set
        {
            var valueToSave = Convert.ToInt32(value);
            GamePrefs.SetInt(carType + "isCompleted", valueToSave);
        }
    }
    public List<bool> ArePartsCompletedList;
    private void Start()
    {
        // Switches the component off when the car already counts as complete, whether from the
        // saved flag or from the list.
        if (AreAllPartsCompleted)
        {
            enabled = false;
        }
    }

    public void RegisterQuestPartCompleted(int part)
    {
        // part must be a valid index into ArePartsCompletedList, or the indexer throws.
        if (ArePartsCompletedList[part] == false)
        {
            ArePartsCompletedList[part] = true;
            string partString = string.Empty;
            switch (ArePartsCompletedList.Count(x => x))
            {
                case 1:
                    partString = "FIRST";
                    break;
                case 2:
                    partString = "SECOND";
                    break;
                case 3:
                    partString = "THIRD";
                    break;
            }
        }
        // The IsCompleted check makes this block run once. Later calls skip it.
        if (AreAllPartsCompleted && IsCompleted == false)
        {

            for (int i = 0; i < ArePartsCompletedList.Count; i++)
            {
                SaveThatPartWasCompletedToPrefs(i);
            }
            // Handlers run before IsCompleted is saved, so they still read it as false.
            OnCarCollectionCompleted(this);
            IsCompleted = true;
        }
    }

    private void SaveThatPartWasCompletedToPrefs(int part)
    {
        // Part 0 of an Audi is saved under "Audi0".
        GamePrefs.SetInt(carType.ToString() + part, 1);
    }

    public delegate void CarCollectionCompletedDelegate(CarCollectionInfo carCollectionInfo);
}
