// PLACEHOLDER: replaced by the scene's owner.
public static class CharacterSelectionScene
{
	public static void Build()
	{
	}
}
