/*
 * Shows and hides a panel by activating it and calling Show or Hide on each listed element,
 * playing one sound clip on each change.
 */
using UnityEngine;


public class PanelControl : MonoBehaviour
{
    public AudioClip flySound;
    public UIElementControl[] elements;
    private bool _showed = false;
    public bool Showed
    {
        get
        {
            // Reading Showed overwrites the flag with the object's own active state.
            _showed = gameObject.activeSelf;
            return _showed;
        }
    }

    public void Show()
    {
        if (!_showed)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            foreach (UIElementControl element in elements)
            {
                element.Show();
            }
            _showed = true;
            PlaySound();
        }
    }

    public void Hide()
    {
        // Hide leaves the object active; only the elements are told to hide.
        if (_showed)
        {
            foreach (UIElementControl element in elements)
            {
                element.Hide();
            }
            _showed = false;
            PlaySound();
        }

    }

    private void PlaySound()
    {
        // An AudioSource is added on first use, and a clip still playing is restarted from the
        // start.
        if (!audio)
        {
            gameObject.AddComponent<AudioSource>();
        }
        audio.clip = flySound;
        if (audio.isPlaying)
        {
            audio.Stop();
        }
        audio.Play();
    }

}
