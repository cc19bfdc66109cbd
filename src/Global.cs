/// <summary>
/// Money and the two bonus slots, kept across scene loads: the menu's shop writes them, the round reads and empties the
/// slots and adds the money earned.
/// </summary>
public static class Global
{
	public static int MONEY;
	public static int BONUS1;
	public static int BONUS2;
}
