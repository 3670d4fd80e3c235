using UnityEngine;

/// <summary>
/// The state that the scenes share: one instance for the whole run, kept across scene loads. The menu's
/// and the factory levels' scripts reset what they use in Start; the farm's (on_mouseDown, on_trigger,
/// spary_collider) do not, so their counts carry over.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager instance;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("GameManager").AddComponent<GameManager>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public bool b, c, bug_bool, chiliFill, enter_loop, flag, flag2, flag3, flag4, garlicfill, move_car, onionFill, spray_collider;
	public bool fg1, fg2, fg3, fg4, fg5, fg6, fg7, fg8, fg9, fg10, fg11, fg12;
	public bool true1, true2, true3, true4;
	public int corn_count, count, counter, counter1, countl1, countpiece, countpiece1, countpiece2, countpiece3;
	public int ctr, ctr1, dig_count, fill_count, inc, wash_count;
	public float i_timer, i_timer1, i_timer2;
}
