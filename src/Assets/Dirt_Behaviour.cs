using System.Collections;
using System.Collections.Generic;
using UnityEngine;	

public class Dirt_Behaviour : MonoBehaviour
{

    bool counterStart = false;
    /// <summary>
    /// Seconds of contact needed; pauses, without resetting, whenever the trigger is left.
    /// </summary>
    float cleaningCounter = 1;

    public AudioClip myClip;
    bool soundStart = false;
    float soundStartDelay = 1;//delay for sound to start

    float scaleDown1 = 0.2f; //scale ofthe dirt when after 30% of initial cleaning is done
    float scaleDown2 = 0.1f;//scale ofthe dirt when after 60% of initial cleaning is done

    // Use this for initialization
    void Start()
    {

    }


    /// <summary>
    /// Coroutine to play a clip of sound
    /// </summary>
    public IEnumerator PlaySound(AudioClip clip)
    {

        // Each entry gets its own host, removed once the clip's length has passed.
        GameObject temporaryAudioHost = new GameObject("Audio Thing");

        AudioSource audioSource = temporaryAudioHost.AddComponent<AudioSource>();
        audioSource.clip = clip;

        audioSource.Play();
        yield return new WaitForSeconds(audioSource.clip.length);
        Destroy(temporaryAudioHost);
    }

    void OnTriggerEnter2D()
    {
        counterStart = true;
        soundStart = true;
        if (soundStart == true) { StartCoroutine(PlaySound(myClip)); }
        // Removal is only checked on entry, so a fully cleaned dirt disappears when a collider
        // next enters.
        if (cleaningCounter <= 0)
        {
            Destroy(gameObject);
            
        }
    }

    void OnTriggerExit2D()
    {
        counterStart = false;
        soundStart = false;
        StopCoroutine(PlaySound(myClip));

    }

    void Update()
    {
        if (counterStart == true) {cleaningCounter -= Time.deltaTime;}
        
        
        // Counter starts at 1, so below 0.7 means 0.3 s of contact, 30% cleaned.
        if(cleaningCounter<0.7f && cleaningCounter>0.4f) 
        {
            transform.localScale = new Vector3(scaleDown1, scaleDown1, scaleDown1);  //scale down the dirt after 30% is done
        }
        if (cleaningCounter < 0.4f)
        {
            transform.localScale = new Vector3(scaleDown2, scaleDown2, scaleDown2);  //scale down the dirt after 60% is done
        }
    }
}
