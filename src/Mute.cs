/*
 * Sets the game's overall volume through AudioListener.volume, and the static Muted flag decides
 * every result. FuncionMutear flips that flag, swaps the button sprite and stores the state under
 * the "Muted" preference. PararMusica and ContinuarMusica choose a lowered volume or full volume,
 * but both force zero while muted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Mute : MonoBehaviour
{
    public Sprite SpriteMute;
    public Sprite SpriteSonido;
    [NonSerialized] 
    public static bool Muted;
    public int GuardarMute;
    public Button BotonMute;
    public GameObject AudioList;
    
    /// <summary>
    /// While not muted this drops the volume to 0.1 rather than stopping audio; ContinuarMusica
    /// later raises it back to 1.
    /// </summary>
    public virtual void PararMusica()
    {
        if (!Muted)
        {
            AudioListener.volume = 0.1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }
    }
    
    public virtual void ContinuarMusica()
    {
        if (!Muted)
        {
            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }
    }
    
    /// <summary>
    /// The sprite and preference are set after Muted flips, so the stored value is 1 right after
    /// muting and 0 right after unmuting. Unmuting restores the volume to 0.1, not 1.
    /// </summary>
    public virtual void FuncionMutear()
    {
        if (!Muted)
        {
            AudioListener.volume = 0f;
            Muted = true;
            BotonMute.image.sprite = SpriteMute;
            if (Muted)
            {
                PlayerPrefs.SetInt("Muted", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Muted", 0);
            }
        }
        else if (Muted)
        {
            AudioListener.volume = 0.1f;
            Muted = false;
            BotonMute.image.sprite = SpriteSonido;
            if (Muted)
            {
                PlayerPrefs.SetInt("Muted", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Muted", 0);
            }
        }
    }

    public virtual void Main()
    {
    }
}
