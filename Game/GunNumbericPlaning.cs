/*
 * Holds static balance tables for twelve guns as parallel arrays, each with twelve entries, so one
 * index selects a gun's unlock, price, upgrade and combat numbers across all of them; the row
 * comments in buyCost number guns from 1, one more than the index. Paired values are stored either
 * as two-int rows (buyCost, capacity) or flat in upgradeCost, where gun i uses entries 2i and
 * 2i+1.
 */
using UnityEngine;

public class GunNumbericPlaning{
	public static int[] unlockCost = new int[] {0,6,65,15,75,24,100,156,50,210,316,450};
	public static int[] unlockMission = new int[] {-1,1,30,9,35,15,45,55,23,65,70,80}; 
	/// <summary>
	/// Holds -1 at indexes 0, 1, 8, 10 and 11 and a positive value at the other indexes.
	/// </summary>
	public static int[] sendMission = new int[] { -1,  -1, 37,  21, 43,  29, 52, 59, -1,74, -1, -1 };
	//折扣
	public static float[] disCount = new float[] {1f, 0.7f, 0.6f, 0.7f, 0.6f, 0.7f, 0.6f, 0.6f, 0.7f, 0.5f, 0.5f, 0.5f};
	/// <summary>
	/// In every row at most one of the two columns is nonzero, e.g. row 1 is {1400, 0} and row 4 is
	/// {0, 55}; row 0 is zero in both.
	/// </summary>
	public static int[][] buyCost = new int[][] {
		new int[]{0, 0}, //温彻斯特500         枪械编号为1        
		new int[]{1400, 0},//温彻斯特F-1            2        
		new int[]{12000, 0},//温彻斯特Sonny        3        
		new int[]{4000, 0},//温彻斯特Lincoln      4        
		new int[]{0, 55}, //温彻斯特Bishop       5        
		new int[]{6000, 0}, // 温彻斯特MG42  6            
		new int[]{21000, 0}, //温彻斯特Rhodesia  7            
		new int[]{35700, 0}, //温彻斯特Viking   8             
		new int[]{0 , 38}, //金伯利独立101      9            
		new int[]{0, 150}, //金伯利Type 54    10             
		new int[]{0, 218}, //摩西火箭炮      11             
		new int[]{0, 300}, //猫眼旋风炮       12            
	};//购买费用
	//一级可升级最大级数
	public static int[] upgradeMaxLevel = new int[] {2, 2,2,2,2,2,2,2,2,2, 1, 1};
	//威力L1  威力L2 射速L1 射速L2 弹匣t1 弹匣t2 备弹t1 备弹t2 升级
	public static int[] upgradeCost = new int[] {
		240, 0, 
		400, 0, 
		3200, 0, 
		850, 0, 
		5000, 0, 
		1200, 0, 
		6400, 0, 
		12400, 0, 
		2400, 0, 
		0, 20, 
		0, 43,
		0, 115
	};
	//base power
	public static int[] power = new int[]{ 35, 60, 200, 50, 85, 280, 560, 90,55, 100, 160, 135 	};
	public static int[][] capacity = new int[][] {
		new int[]{6, 3}, new int[]{6, 3}, new int[]{8, 3},
		new int[]{30, 2}, new int[]{28, 2}, //突击步枪 30轮2盒
		new int[]{5, 3}, new int[]{6, 3}, new int[]{30, 3},
		new int[]{30, 3}, new int[]{40, 3},
		new int[]{120, 1}, new int[]{180, 1}
	};
	//射速
	public static float[] fireRate = new float[] {
		500, 600, 500, 120, 110, 600, 500, 100 , 130, 80, 85, 60
	};
	public static float[] reloadTime = new float[] {
		0.7f, 1, 1, 1, 1, 2, 2, 1.2f ,1.2f, 1.5f, 1, 1
	};
	//弹药费-用 机枪1.25倍 
	public static float[] ammoCost = new float[] {
		50, 100, 435, 150, 580, 235, 695, 850, 385, 1000, 4000, 5000	
	};
}
