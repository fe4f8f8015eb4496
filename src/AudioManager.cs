/*
 * Tracks sound names in a lazily created singleton. Both Play overloads pass the enum's name to
 * the private Play, which adds it once and only while PlayerSetting.IsSound is on; Stop removes an
 * AudioTypes name.
 */
using System.Collections.Generic;

/// <summary>
/// 音效: 声音打开时记下正在播放的音效 (声音资源不在工程里).
/// </summary>
public class AudioManager
{
    private static AudioManager m_instance;
    public List<string> Playing = new List<string>();

    public static AudioManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AudioManager();
            }
            return m_instance;
        }
    }

    public void Play(AudioTypes type)
    {
        Play(type.ToString());
    }

    public void Play(UIAudioTypes type)
    {
        Play(type.ToString());
    }

    private void Play(string name)
    {
        if (PlayerSetting.IsSound && !Playing.Contains(name))
        {
            Playing.Add(name);
        }
    }

    public void Stop(AudioTypes type)
    {
        Playing.Remove(type.ToString());
    }
}
