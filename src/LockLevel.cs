// The number of levels: one for each of the level select's ten buttons.
public class LockLevel
{
	public static int levels = 10;
}
