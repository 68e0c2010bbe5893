using UnityEngine;

/// <summary>
/// The clips that AudioCtrl plays.
/// </summary>
[System.Serializable]
public class PlayerAudio
{
    public AudioClip playerBullet;
    public AudioClip explosion;
    public AudioClip explosion2;
    public AudioClip coinSound;
    public AudioClip buttonSound;
    public AudioClip introBtn;
}
