using Xunit;

// The tests share the engine stand-in's scene, time, input and PlayerPrefs: one at a time, each starting with Scenes.Start (which resets them).
[CollectionDefinition("engine", DisableParallelization = true)]
public class Serial
{
}
