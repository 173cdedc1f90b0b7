using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
    [Fact]
    public void TheCaveMusicTakesTheMasterVolumeAndPlaysTheTracksInOrder()
    {
        Settings.Instance.MasterVolume = 0.25f;
        Open("Cave");

        Assert.Equal(0.25f, AudioListener.volume);
        Assert.Equal("Cave theme 1", Managers.Audio.Music.clip.name);

        // At 60 s the second track plays, and by 110 s the list has wrapped back to the first.
        session.Do("wait 60");
        Assert.Equal("Cave theme 2", Managers.Audio.Music.clip.name);

        session.Do("wait 50");
        Assert.Equal("Cave theme 1", Managers.Audio.Music.clip.name);
    }
}
