// PLACEHOLDER: replaced by the scene's owner.
public static class MainScene
{
	public static void Build()
	{
	}
}
