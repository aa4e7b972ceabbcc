/*
 * Stops the shared background music and plays this object's own looping clip. It copies the game
 * music volume into that clip every frame, so volume changes apply immediately.
 */
using UnityEngine;

public class PlayGameBgm : MonoBehaviour
{
  private AudioSource _audioSource;
  public AudioClip m_GameBgm;

  private void Start()
  {
    AudioManager.StopBGM();
    this._audioSource = this.gameObject.AddComponent<AudioSource>();
    this._audioSource.loop = true;
    this._audioSource.volume = GameSet.m_gameMusicVolume;
    this._audioSource.clip = this.m_GameBgm;
    this._audioSource.Play();
  }

  private void Update()
  {
    this._audioSource.volume = GameSet.m_gameMusicVolume;
  }
}
