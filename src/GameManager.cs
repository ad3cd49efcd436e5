/*
 * Holds game-wide flags and counters in one object, created on first use of Instance. TissueDrag
 * and SprayScript pass the cleaning step back and forth through isUp and IsDragging, and
 * TattooMachine reads and clears IsBar.
 */
using UnityEngine;
/// <summary>
/// This script create singlten instence of class
/// </summary>

public class GameManager{

	private GameManager(){
	}
	private static GameManager instance=null;
	public bool Next=false;
    public int Character;
    public int parts;
    public int Home;
    public bool Cp = false;
    public int GirlParts;
    public int BoyParts;
    public bool isFromCleaning;
    public int BoyPartCount;
    public bool isUp = false;
    public bool IsDragging = false;
    public bool IsBar;
    public static GameManager Instance { 
		get{ 
			if (instance == null) {
				instance=new GameManager ();
			}
			return instance; }
		
	}
}
