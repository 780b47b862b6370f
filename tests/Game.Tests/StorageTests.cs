using UnityEngine;
using Xunit;

public class StorageTests : GameTest
{
    [Fact]
    public void SoundShadowsAndRemindersSurviveARestart()
    {
        var storage = new GameObject("Storage").AddComponent<GameStorage>();
        Assert.True(storage.hasSound);
        storage.hasSound = false;
        storage.hasShadows = false;
        storage.hasReminders = false;

        Engine.Reset(DataPath);
        storage = new GameObject("Storage").AddComponent<GameStorage>();
        Assert.False(storage.hasSound);
        Assert.False(storage.hasShadows);
        Assert.False(storage.hasReminders);
    }
}
