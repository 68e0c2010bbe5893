/*
 * Each public method plays its clip once at the world origin through AudioSource.PlayClipAtPoint,
 * which creates a temporary audio source for the sound.
 */
using UnityEngine;

public class StartSnd : MonoBehaviour
{

    public AudioClip introSnd;
    public AudioClip buttonSnd;
    void Start()
    {
    }

    public void introSndBtn()
    {
        AudioSource.PlayClipAtPoint(introSnd, Vector3.zero);
    }    
    
    public void buttonSndBtn()
    {
        AudioSource.PlayClipAtPoint(buttonSnd, Vector3.zero);
    }
}
