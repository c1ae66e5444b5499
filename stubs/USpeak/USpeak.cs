// Stand-in for the USpeak voice chat component (plain stand-in: no microphone; while recording it (set, or asked of a sibling IUSpeakTalkController) hands frames of silence to the sibling ISpeechDataHandler each frame, and received data is kept and "played" on an AudioSource that plays nothing).
using System;
using System.Collections.Generic;
using UnityEngine;

public interface ISpeechDataHandler
{
    void USpeakOnSerializeAudio(byte[] data);
    void USpeakInitializeSettings(int data);
}

public interface IUSpeakTalkController
{
    bool ShouldSend();
}

public class USpeaker : MonoBehaviour
{
    public static readonly List<USpeaker> USpeakerList = new List<USpeaker>();
    /// Bytes of one recorded frame (100 ms of 8 kHz 16-bit mono).
    public const int FrameBytes = 1600;
    public const int Frequency = 8000;

    public float SpeakerVolume = 1f;
    public bool Mute;
    public bool IsRecording { get; private set; }
    public readonly List<byte[]> Received = new List<byte[]>();
    public AudioSource audioSource { get; private set; }
    ISpeechDataHandler m_handler;
    IUSpeakTalkController m_talk;
    int m_settings = Frequency;

    void Awake()
    {
        USpeakerList.Add(this);
        audioSource = gameObject.GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
    }
    void Start()
    {
        m_handler = gameObject.GetComponent(typeof(ISpeechDataHandler)) as ISpeechDataHandler;
        m_talk = gameObject.GetComponent(typeof(IUSpeakTalkController)) as IUSpeakTalkController;
        m_handler?.USpeakInitializeSettings(m_settings);
    }
    void OnDestroy() => USpeakerList.Remove(this);
    void Update()
    {
        bool talk = IsRecording || (m_talk != null && m_talk.ShouldSend());
        if (talk && !Mute) m_handler?.USpeakOnSerializeAudio(new byte[FrameBytes]);
    }

    public void StartRecording() => IsRecording = true;
    public void StopRecording() => IsRecording = false;

    public void ReceiveAudio(byte[] data)
    {
        if (data == null || data.Length == 0) return;
        Received.Add(data);
        var clip = AudioClip.Create("uspeak", data.Length / 2, 1, Frequency, false);
        audioSource.clip = clip;
        audioSource.volume = SpeakerVolume;
        audioSource.Play();
    }
    public void StopPlaying()
    {
        if (audioSource != null) audioSource.Stop();
    }
    public static float GetLength(int byteCount) => byteCount / 2f / Frequency;
}
