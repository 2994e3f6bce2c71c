/// <summary>
/// What lasts across levels: the two knife cuts, the name of the piece just dropped, and whether
/// the exit dialog is up. One static instance outlives level loads.
/// </summary>
public class GameManager
{
	public static GameManager Instance = new GameManager();

	public int cut1;
	public int cut2;
	public string s;
	public bool b_ExitDialogEnable;
}
