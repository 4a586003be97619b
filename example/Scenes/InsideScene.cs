// PLACEHOLDER: replaced by the scene's owner.
public static class InsideScene
{
	public static void Build()
	{
	}
}
