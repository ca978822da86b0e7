/*
 * Plays the game's music and its one-shot sound effects. Start publishes the instance in the
 * static manager field and starts a coroutine that loads music tracks into ListeBo. Update then
 * keeps the shared AudioSource busy by cycling through that playlist whenever nothing is playing.
 * PlayUprising and PlayBO put a single clip on the same source, and the playlist resumes once that
 * clip ends. The Make methods play clips at the main camera's position and are gated by
 * MinorSoundsOn, while SoundsOn gates the music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class SoundManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, so another script reaching it from its own Awake finds it unset.
    /// </summary>
    public static SoundManager manager; //Le manager des sons
    public AudioSource source;

    [Space(10), Header("Manager la playlist")]
    public List<AudioClip> ListeBo;

    /// <summary>
    /// Incremented before each use, so it points at the track now playing.
    /// </summary>
    private int indexListeBo;
    [Space(10)]
    public AudioClip BOJey;
    public AudioClip BOOpium;

    [Space(10), Header("Sons")]

    public AudioClip clic;


    public AudioClip clicBack;
    public AudioClip cymbales;
    public AudioClip tampon;
    public AudioClip lightSwitch;
    public AudioClip rifles;
    public AudioClip pioche;
    public AudioClip marche;
    public AudioClip sifflet;
    public AudioClip shelling;
    public AudioClip cheat;
    public AudioClip page;
    public AudioClip typewriter;
    public AudioClip newmessage;

    public AudioClip carriage;
    public AudioClip pay;
    public AudioClip train;
    public AudioClip lamb;
    public AudioClip cri;

    /// <summary>
    /// Gates the music in PlayUprising, PlayBO and the Update playlist.
    /// </summary>
    [Space(10)]
    public bool SoundsOn = true;
    /// <summary>
    /// Gates every Make sound effect.
    /// </summary>
    public bool MinorSoundsOn = true;
    /// <summary>
    /// Volume for the effects that pass it, set to 1 in Start. Cymbals, message, carriage, pay,
    /// train, lamb and scream use fixed volumes of 0.25 or 0.2 instead.
    /// </summary>
    [Space(10)]
    public float SoundVolume;

    /// <summary>
    /// Reused for each track load in LoadTracks and holds the latest request.
    /// </summary>
    [Space(10)]
    AsyncOperationHandle<AudioClip> opHandle;

    public IEnumerator coroutine;

    private void Start()
    {

        manager = this;

        SoundVolume = 1;
        coroutine = LoadTracks();

        StartCoroutine(coroutine);
    }

    public void MakeSound(AudioClip originalClip)
    {
        if (MinorSoundsOn)
        {
            // PlayClipAtPoint creates a temporary source at the camera, so these sounds do not
            // interrupt the music on source. This one plays at the default volume rather than
            // SoundVolume.
            AudioSource.PlayClipAtPoint(originalClip, Camera.main.transform.position);
        }
    }

    //BO de soulévement
    public void PlayUprising()
    {
        if (SoundsOn)
        {
            // Replacing the clip stops whatever the playlist was playing; once this clip ends,
            // Update moves on to the next playlist track.
            source.clip = BOJey;
            source.Play();
        }
    }

    public void PlayBO()
    {
        if (SoundsOn)
        {
            source.clip = BOOpium;
            source.Play();
        }
    }


    //Common UI Sounds
    public void MakeClicSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(clic, Camera.main.transform.position, SoundVolume);
        }

    }

    public void MakeBackClicSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(clicBack, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeLightSwitchSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(lightSwitch, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakePageSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(page, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeCymbalesSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(cymbales, Camera.main.transform.position, 0.25f);
        }
    }

    public void MakeStampSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(tampon, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeRifleSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(rifles, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeShovelSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(pioche, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeMovingArmySound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(marche, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeSiffletSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(sifflet, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeShellingSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(shelling, Camera.main.transform.position, SoundVolume);
        }

    }

    public void MakeCheatSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(cheat, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeTypewriterSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(typewriter, Camera.main.transform.position, SoundVolume);
        }
    }

    public void MakeNewMessageSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(newmessage, Camera.main.transform.position, 0.2f);
        }
    }

    public void MakeCarriageSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(carriage, Camera.main.transform.position, 0.2f);
        }
    }

    public void MakePaySound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(pay, Camera.main.transform.position, 0.2f);
        }
    }

    public void MakeTrainSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(train, Camera.main.transform.position, 0.2f);
        }
    }

    public void MakeLambSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(lamb, Camera.main.transform.position, 0.2f);
        }
    }

    public void MakeScreamSound()
    {
        if (MinorSoundsOn)
        {
            AudioSource.PlayClipAtPoint(cri, Camera.main.transform.position, 0.2f);
        }
    }

    public IEnumerator LoadTracks()
    {
        // Tracks load one after another, each only if the previous load succeeded. A failure
        // leaves ListeBo with whatever was already added, and Update can start playing as soon as
        // the first track arrives.
        opHandle = Addressables.LoadAssetAsync<AudioClip>("track1");
        yield return opHandle;
        if (opHandle.Status == AsyncOperationStatus.Succeeded)
        {
            ListeBo.Add(opHandle.Result);
            opHandle = Addressables.LoadAssetAsync<AudioClip>("track2");
            yield return opHandle;
            if (opHandle.Status == AsyncOperationStatus.Succeeded)
            {
                ListeBo.Add(opHandle.Result);
                opHandle = Addressables.LoadAssetAsync<AudioClip>("track3");
                yield return opHandle;
                if (opHandle.Status == AsyncOperationStatus.Succeeded)
                {

                    // The third track is skipped when the stored ChineseStreamer preference is
                    // non-zero.
                    if (PlayerPrefs.GetInt("ChineseStreamer", 0) == 0) //En fonction de la feature
                    {
                        ListeBo.Add(opHandle.Result);
                    }


                    // The uprising clip joins the playlist whenever the third load succeeds,
                    // whatever the preference.
                    ListeBo.Add(BOJey);  //charger une musique 
                }
            }
        }



    }
    void Update()
    {

        if (source != null)
        {
            // An idle source is the signal to advance, so a clip set by PlayUprising or PlayBO
            // runs to its end first.
            if (SoundsOn == true && source.isPlaying == false && ListeBo.Count > 0)
            {
                indexListeBo++;
                // Wraps past the last entry: with three tracks and index 2, the next is 0. Because
                // the index is bumped before use, playback starts at index 1 if two tracks are
                // already loaded.
                if (indexListeBo > ListeBo.Count - 1)
                {
                    indexListeBo = 0;
                }

                // ListeBo is never empty here; the check above skips playback until a track is
                // available.
                source.clip = ListeBo[indexListeBo];
                source.Play();
            }
        }



    }




}
