using UnityEngine;
using Xunit;

public class StorageTests : GameTest
{
    [Fact]
    public void SoundShadowsAndRemindersSurviveAReset()
    {
        GameStorage storage = Main.gameStorage;
        Assert.True(storage.hasSound);
        storage.hasSound = false;
        storage.hasShadows = false;
        storage.hasReminders = false;

        Engine.Reset(DataPath);
        storage = Main.gameStorage;
        Assert.False(storage.hasSound);
        Assert.False(storage.hasShadows);
        Assert.False(storage.hasReminders);
        Assert.False(Main.hasSound);
    }
}
