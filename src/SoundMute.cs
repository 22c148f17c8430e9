/*
 * Toggles mute on this object's AudioSource each time muteMainSound is called.
 */
using UnityEngine;

public class SoundMute : MonoBehaviour 
{
    public void muteMainSound()
    {
        if (audio.mute == true)
        {
            audio.mute = false;
        }
        else
        {
            audio.mute = true;
        }


    }
}
