using UnityEngine;

/// <summary>
/// The grid's size, read by BALL and BOX for its bounds: gridaxis.x is the column count and
/// gridaxis.y the row count. movmentmatrix is the [row, column] block matrix that ballMove reads.
/// </summary>
public class GridManager : MonoBehaviour {

	public static Vector2 gridaxis = new Vector2(12, 7);

	public static int[,] movmentmatrix = new int[7, 12];
}
