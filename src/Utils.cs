using UnityEngine;

/// <summary>
/// Scales sizes from the 480 x 800 design screen to the real one, and stores the store's unlock
/// flags once a product is bought.
/// </summary>
public class Utils
{
    public static float getX(float x)
    {
        return x * Screen.width / 480f;
    }

    public static float getY(float y)
    {
        return y * Screen.height / 800f;
    }

    public static void unlockbear()
    {
        PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_BEAR, true);
    }

    public static void unlockigloo()
    {
        PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_IGLOO, true);
    }

    public static void unlockstickers()
    {
        PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_STICKERS, true);
    }

    public static void unlockbandages()
    {
        PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_BANDAGES, true);
    }

    public static void unlockAll()
    {
        PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_ALL, true);
        unlockbear();
        unlockigloo();
        unlockstickers();
        unlockbandages();
    }
}
