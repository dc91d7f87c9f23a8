/// <summary>
/// Static per-level zombie stat tables, each with four rows of ten values, for blood, attack power
/// and recovery. In the recovery table only the third row is nonzero; the other rows are
/// zero-filled ten-element arrays.
/// </summary>
public class ZombieNumbericPlaning {

    public static int[][] Blood = new int[][]{
        new int[]{350,550,750,950,1150,1350,1550,1750,1950,2150},
        new int[]{450,750,1050,1350,1650,1950,2250,2550,2850,3150},
        new int[]{300,370,520,670,820,970,1120,1270,1420,1570},
        new int[]{350,440,600,760,920,1080,1240,1390,1560,1710},
    };
    public static int[][] AttackPower = new int[][]{
        new int[]{10,11,13,15,20,20,20,22,25,30},
        new int[]{20,30,35,40,45,50,55,60,65,80},
        new int[]{10,11,13,15,20,20,20,22,25,30},
        new int[]{10,13,15,18,23,23,23,25,28,30},
    };

    public static int[][] Recovery = new int[][]{
        new int[10],
        new int[10],
        new int[]{15,20,25,30,35,40,45,50,55,60},
        new int[10],
    };
	
}
