/*
 * A single persistent audio player: one looping source plays background music picked by clip name
 * from bgm_list, and a pool of sources plays sound effects from se_list. Awake keeps only the
 * instance that Singleton reports, so a copy brought in by a later scene destroys itself. Awake
 * also creates every source the other methods use, so they need it to have run first. Each frame,
 * Update applies the mute flags or copies the volumes in the lists onto whichever sources hold
 * those clips.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager> {

    [SerializeField]
    private BGM[] bgm_list;

    [SerializeField]
    private SE[] se_list;

    private AudioSource bgm_source;
    /// <summary>
    /// The pool size comes from se_source_num at the moment Awake runs; changing that field
    /// afterwards does not resize the pool.
    /// </summary>
    private AudioSource[] se_source;

    public int se_source_num = 5;

    public bool bgm_mute;
    public bool se_mute;

	// Use this for initialization
	void Awake ()
    {
        // A duplicate is not the registered instance, so it removes its whole GameObject and
        // returns before creating any sources.
        if (this != Singleton<SoundManager>.Instance) {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);

        //Creat AudioSource
        bgm_source = this.gameObject.AddComponent<AudioSource>();
        bgm_source.loop = true;

        //Creat SE
        se_source = new AudioSource[se_source_num];

        for (int i = 0; i < se_source.Length; i++)
        {
            se_source[i] = this.gameObject.AddComponent<AudioSource>();
        }
    }
	
	void Start ()
    {
        
	}

    void Update()
    {
        //Set Volume And Mute
        if (bgm_mute)
        {
            bgm_source.volume = 0;
        }
        else
        {
            // Music volume comes from the first bgm_list entry whose clip is loaded; with no
            // match, the previous volume stays.
            foreach(BGM bgm in bgm_list)
            {
                if(bgm_source.clip == bgm.Clip)
                {
                    bgm_source.volume = bgm.volume; 
                    break;
                }
            }
        }

        // Muting zeroes volumes each frame; clearing the flag restores the listed volumes on the
        // next Update.
        if (se_mute)
        {
            foreach(AudioSource se in se_source)
            {
                se.volume = 0;
            }
        }
        else
        {
            // Unlike music, every pool source holding a listed clip gets that entry's volume; a
            // source with an unlisted clip keeps its old volume.
            foreach (SE se in se_list)
            {
                foreach (AudioSource source in se_source)
                {
                    if (source.clip == se.Clip)
                    {
                        source.volume = se.volume;
                    }
                }
            }
        }
    }

    public void PlayBGM(string arg_name, bool arg_loop = true)
    {
        // Asking for the track that is already playing does nothing, so it is not restarted; a
        // paused or stopped track with the same name is reloaded and restarted below.
        if (bgm_source.clip != null && bgm_source.clip.name == arg_name && bgm_source.isPlaying) {
            return;
        }

        foreach(BGM bgm in bgm_list)
        {
            // Names are compared with the clip assets' names, and the first match wins.
            if (bgm.Clip.name == arg_name)
            {
                bgm_source.Stop();
                bgm_source.loop = arg_loop; 
                bgm_source.clip = bgm.Clip;
                bgm_source.Play();
                return;
            }
        }

        Debug.LogWarning("BGMName \"" + arg_name + "\" Not Found");
    }

    public void PauseBGM()
    {
        bgm_source.Pause();
    }

    public void StopBGM()
    {
        bgm_source.Stop();
    }




    public void PlaySE(string arg_name)
    {
        // A source already loaded with the named clip is replayed first, restarting it even
        // mid-play, so repeated calls reuse that source.
        foreach(AudioSource source in se_source)
        {
            if (source.clip != null && source.clip.name == arg_name)
            {  
                source.Play();
                return;
            }
        }

        // Otherwise the first idle source takes the clip; if every source is busy or the name is
        // not in se_list, only the warning is logged.
        foreach (AudioSource source in se_source)
        {
            if (!source.isPlaying)
            {
                foreach (SE se in se_list)
                {
                    if (se.Clip.name == arg_name)
                    {
                        source.clip = se.Clip;
                        source.Play();
                        return;
                    }
                }
            }
        }

        Debug.LogWarning("SEName \"" + arg_name + "\" Not Found");
    }

    /// <summary>
    /// Only the first source loaded with the clip is checked.
    /// </summary>
    public bool IsPlaySE(string arg_name)
    {
        foreach (AudioSource source in se_source)
        {
            if (source.clip != null && source.clip.name == arg_name)
            {
                return source.isPlaying;
            }
        }

        return false;
    }

    /// <summary>
    /// Stopped sources keep their clip, so a later PlaySE with that name replays them.
    /// </summary>
    public void StopSE(string arg_name)
    {
        foreach (AudioSource source in se_source)
        {
            if (source.clip != null && source.clip.name == arg_name)
            {
                source.Stop();
            }
        }
    }

    public void StopAllSE()
    {
        foreach (AudioSource source in se_source)
        {
            source.Stop();
        }
    }
}
