using UnityEngine;
using Xunit;

public class FrameworkTests : GameTest {
    class Probe : BlMonoBehaviourObject {
        public int updates, pauses, resumes;
        protected override void OnUpdate() { ++updates; }
        protected override void OnUpdatePause() { ++pauses; }
        protected override void OnUpdateResume() { ++resumes; }
    }

    [Fact]
    public void SwitchingUpdatesOffAndOnStopsAndRestartsOnUpdate() {
        GameObject go = new GameObject("probe");
        Probe probe = go.AddComponent<Probe>();
        testtest switcher = go.AddComponent<testtest>();
        Frames(2);
        Assert.Equal(2, probe.updates);

        switcher.dis();
        Frames(3);
        Assert.Equal(2, probe.updates);
        Assert.Equal(1, probe.pauses);

        switcher.en();
        Frames(1);
        Assert.Equal(3, probe.updates);
        Assert.Equal(1, probe.resumes);
    }
}
