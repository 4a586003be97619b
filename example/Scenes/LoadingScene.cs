// PLACEHOLDER: replaced by the scene's owner.
public static class LoadingScene
{
	public static void Build()
	{
	}
}
