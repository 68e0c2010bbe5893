/*
 * Keeps the sound settings UI, the background music and the effect sounds in line with the on/off
 * flags held by GameManager.current. On Start it claims the static current slot, shows the
 * matching check images and starts music if it is enabled. Each toggle method flips a flag, swaps
 * its own pair of check images, copies the flag into GameManager.current.data and calls SaveData.
 * Other scripts play one-shot effects through AudioCtrl.current, and every play method does
 * nothing while effSound is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AudioCtrl : MonoBehaviour
{
    /// <summary>
    /// Shared handle that other scripts such as AutoCannon use to reach this component; set by the
    /// first instance whose Start runs.
    /// </summary>
    public static AudioCtrl current;
    public PlayerAudio playerAudio;

    /// <summary>
    /// Each setting has two On/Off image pairs. The plain ones are driven by checkEffSound and
    /// checkBackSound, the ones ending in 2 by checkEffSound2 and checkBackSound2, and BtnImgCheck
    /// sets all four of a setting together.
    /// </summary>
    public GameObject effCheckOn;
    public GameObject effCheckOff;
    public GameObject effCheckOn2;
    public GameObject effCheckOff2;
    public GameObject backCheckOn;
    public GameObject backCheckOff;
    public GameObject backCheckOn2;
    public GameObject backCheckOff2;

    public Transform player;
    /// <summary>
    /// BGMusic is used when backChoise is true and BGMusic2 when it is false; only one of them is
    /// switched on at a time.
    /// </summary>
    public GameObject BGMusic;
    public GameObject BGMusic2;

    void Start()
    {
        // A later instance destroys its own GameObject. Destroy takes effect at the end of the
        // frame, so the BtnImgCheck call below still runs for it.
        if (current == null) {
            current = this;
        }
        else {
            Destroy(gameObject);
        }

        BtnImgCheck();
    }
    
    /// <summary>
    /// Sets both image pairs of each setting from the stored flags; only the on branch of
    /// background sound touches the music objects, through SoundCheck.
    /// </summary>
    void BtnImgCheck() {
        if (GameManager.current.BackSound) {
            SoundCheck();
            backCheckOn.SetActive(true);
            backCheckOn2.SetActive(true);
            backCheckOff.SetActive(false);
            backCheckOff2.SetActive(false);
        }
        else {
            backCheckOn.SetActive(false);
            backCheckOn2.SetActive(false);
            backCheckOff.SetActive(true);
            backCheckOff2.SetActive(true);
        }

        if (GameManager.current.effSound) {
            effCheckOn.SetActive(true);
            effCheckOn2.SetActive(true);
            effCheckOff.SetActive(false);
            effCheckOff2.SetActive(false);
        }
        else {
            effCheckOn.SetActive(false);
            effCheckOn2.SetActive(false);
            effCheckOff.SetActive(true);
            effCheckOff2.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the chosen track when BackSound is on, with BGMusic2 starting only after the wait in
    /// BGMusic2Play; does nothing while BackSound is off.
    /// </summary>
    public void SoundCheck()
    {
        if (GameManager.current.BackSound) {
            if (GameManager.current.backChoise) {
                BGMusic.SetActive(true);
                BGMusic2.SetActive(false);
            }
            else {
                BGMusic.SetActive(false);
                StartCoroutine(BGMusic2Play());       // 코루틴 실행
            }
        }
    }
    
    /// <summary>
    /// Toggles effSound from its current value and saves it. It updates only effCheckOn and
    /// effCheckOff; checkEffSound2 is the same toggle for the second pair.
    /// </summary>
    public void checkEffSound()
    {
        if (GameManager.current.effSound)
        {
            effCheckOn.SetActive(false);
            effCheckOff.SetActive(true);
            GameManager.current.effSound = false;
            // The flag is changed before it is copied into data, so the saved value is the new
            // one.
            GameManager.current.data.effSoundData = GameManager.current.effSound;      
            GameManager.current.SaveData();
        }
        else
        {
            effCheckOn.SetActive(true);
            effCheckOff.SetActive(false);
            GameManager.current.effSound = true;
            GameManager.current.data.effSoundData = GameManager.current.effSound;       
            GameManager.current.SaveData();
        }
    }
    public void checkEffSound2()
    {
        if (GameManager.current.effSound)
        {
            effCheckOn2.SetActive(false);
            effCheckOff2.SetActive(true);
            GameManager.current.effSound = false;
            GameManager.current.data.effSoundData = GameManager.current.effSound;   
            GameManager.current.SaveData();
        }
        else
        {
            effCheckOn2.SetActive(true);
            effCheckOff2.SetActive(false);
            GameManager.current.effSound = true;
            GameManager.current.data.effSoundData = GameManager.current.effSound;    
            GameManager.current.SaveData();
        }
    }

    public void checkBackSound()
    {
        // Turning off switches both tracks off at once; turning on picks the track by backChoise,
        // the same way SoundCheck does.
        if (GameManager.current.BackSound)
        {
            BGMusic.SetActive(false);
            BGMusic2.SetActive(false);
            backCheckOn.SetActive(false);
            backCheckOff.SetActive(true);
            GameManager.current.BackSound = false;
            GameManager.current.data.BackSoundData = GameManager.current.BackSound;     
            GameManager.current.SaveData();
        }
        else
        {
            if (GameManager.current.backChoise) {
                BGMusic.SetActive(true);
                BGMusic2.SetActive(false);
            }
            else {
                BGMusic.SetActive(false);
                // StartCoroutine runs BGMusic2Play only up to its wait, and BackSound is set true
                // a few lines below in the same frame, so the check after 1.5 s sees it on.
                StartCoroutine(BGMusic2Play());       // 코루틴 실행
            }

            backCheckOn.SetActive(true);
            backCheckOff.SetActive(false);
            GameManager.current.BackSound = true;
            GameManager.current.data.BackSoundData = GameManager.current.BackSound;      
            GameManager.current.SaveData();
        }
    }
    /// <summary>
    /// Same toggle as checkBackSound, but it updates the backCheckOn2/backCheckOff2 pair.
    /// </summary>
    public void checkBackSound2()
    {
        if (GameManager.current.BackSound)
        {
            BGMusic.SetActive(false);
            BGMusic2.SetActive(false);
            backCheckOn2.SetActive(false);
            backCheckOff2.SetActive(true);
            GameManager.current.BackSound = false;
            GameManager.current.data.BackSoundData = GameManager.current.BackSound;     
            GameManager.current.SaveData();
        }
        else
        {
            if (GameManager.current.backChoise) {
                BGMusic.SetActive(true);
                BGMusic2.SetActive(false);
            }
            else {
                BGMusic.SetActive(false);
                StartCoroutine(BGMusic2Play());       // 코루틴 실행
            }

            backCheckOn2.SetActive(true);
            backCheckOff2.SetActive(false);
            GameManager.current.BackSound = true;
            GameManager.current.data.BackSoundData = GameManager.current.BackSound;      
            GameManager.current.SaveData();
        }
    }

    /// <summary>
    /// BGMusic2 starts 1.5 seconds after the request, unless music has been switched off within
    /// that time.
    /// </summary>
    IEnumerator BGMusic2Play() {
        yield return new WaitForSeconds(1.5f);
        if (GameManager.current.BackSound) {
            BGMusic2.SetActive(true);
        }
    }

    /// <summary>
    /// PlayClipAtPoint plays the clip from a temporary source at the given position, so the caller
    /// needs no AudioSource of its own.
    /// </summary>
    public void FireBullets(Vector3 playerPos)
    {
        if (GameManager.current.effSound)
        {
            AudioSource.PlayClipAtPoint(playerAudio.playerBullet, playerPos);
        }
    }

    public void explosionFn(Vector3 playerPos)
    {
        if (GameManager.current.effSound)
        {
            AudioSource.PlayClipAtPoint(playerAudio.explosion, playerPos);
        }
    }

    public void explosionFn2(Vector3 playerPos)
    {
        if (GameManager.current.effSound)
        {
            AudioSource.PlayClipAtPoint(playerAudio.explosion2, playerPos);
        }
    }

    public void CoinSound(Vector3 playerPos)
    {
        if (GameManager.current.effSound)
        {
            AudioSource.PlayClipAtPoint(playerAudio.coinSound, playerPos);
        }
    }

    /// <summary>
    /// Interface sounds play at the world origin rather than at an object.
    /// </summary>
    public void buttonSound()
    {
        if (GameManager.current.effSound)
        {
            AudioSource.PlayClipAtPoint(playerAudio.buttonSound, Vector3.zero);
        }
    }

    public void introBtn()
    {
        if (GameManager.current.effSound)
        {
            AudioSource.PlayClipAtPoint(playerAudio.introBtn, Vector3.zero);
        }
    }

    /// <summary>
    /// Plays the same introBtn clip as introBtn().
    /// </summary>
    public void changeBtn()
    {
        if (GameManager.current.effSound)
        {
            AudioSource.PlayClipAtPoint(playerAudio.introBtn, Vector3.zero);
        }
    }
}
