/*
 * Holds game-wide flags, preset colors and counters in one lazily created shared object. Instance
 * builds it on first read and returns that same object afterwards; the private constructor leaves
 * Instance as the only way in.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    public bool b_ExitDialogEnable = false;
	public bool tree1=false,tree2=false,tree3=false;
	public bool treeP1=false,treeP2=false,treeP3=false;
	

	public Color blue = new Color(0.0f, 0.8117647f, 1f,1f);
	public Color green = new Color(0.019607844f,1f, 0.36078432f,1f);
	public Color yellow = new Color(1,1f,0.007843138f,1);
	public Color purple = new Color(0.9607843f,0.078431375f,1,1);

    public int paint = 1;
	public int star = 0;
	public int baloon = 0;
	public int tatoo = 0;
	private GameManager(){}
	public static GameManager Instance{
		get{
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}

	}
}
