using Xunit;

// The game keeps its state in statics, as the engine's scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
	[Fact]
	public void ComboCoinsAreOnePlusTwoUpToTheCombo()
	{
		Assert.Equal(10, DataManager.GetComboCoins(4));
		Assert.Equal(0, DataManager.GetComboCoins(0));
	}
}
