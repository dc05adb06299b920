/*
 * On the first launch only, records that the app has run and stores the three unlock flags as
 * false.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        if (!PlayerPrefsX.GetBool("isFirstTime", false))
        {
            PlayerPrefsX.SetBool("isFirstTime", true);
            PlayerPrefsX.SetBool("apf_unlock_all", false);
            PlayerPrefsX.SetBool("apf_unlock_igloo", false);
            PlayerPrefsX.SetBool("apf_unlock_bear", false);
        }
    }
}
