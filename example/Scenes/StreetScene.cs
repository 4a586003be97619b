// PLACEHOLDER: replaced by the scene's owner.
public static class StreetScene
{
	public static void Build()
	{
	}
}
