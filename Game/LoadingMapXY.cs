/*
 * Supplies a fixed table of 100 integer pairs, filled once by the static constructor, which the
 * runtime runs before the first access to xy, so readers see every slot set. Read as (x, y), the
 * first value runs from 84 at index 0 to 779 at index 99 and mostly rises, while the second stays
 * between 127 and 343. Neighbouring pairs differ by small steps, so indexes 0 to 99 form an
 * ordered sequence of points.
 */
using UnityEngine;

public static class LoadingMapXY
{
	/// <summary>
	/// Jagged array with 100 slots, so indexes 0 to 99 are valid, and each inner array holds
	/// exactly two ints. Writes through this public field change the table for every reader.
	/// </summary>
	public static int[][] xy = new int[100][];

    static LoadingMapXY()
    {
        // Step example: going from index 0 to 1 moves by 11 and 4, a typical gap between
        // neighbours.
        xy[0] = new int[2] { 84, 259 };
        xy[1] = new int[2] { 95, 263 };
        xy[2] = new int[2] { 103, 268 };
        xy[3] = new int[2] { 113, 267 };
        xy[4] = new int[2] { 119, 275 };
        xy[5] = new int[2] { 128, 280 };
        xy[6] = new int[2] { 139, 282 };
        xy[7] = new int[2] { 150, 282 };
        xy[8] = new int[2] { 162, 283 };
        xy[9] = new int[2] { 173, 286 };
        xy[10] = new int[2] { 182, 298 };
        xy[11] = new int[2] { 195, 298 };
        xy[12] = new int[2] { 207, 301 };
        xy[13] = new int[2] { 217, 299 };
        xy[14] = new int[2] { 220, 292 };
        xy[15] = new int[2] { 232, 290 };
        xy[16] = new int[2] { 239, 283 };
        xy[17] = new int[2] { 247, 276 };
        xy[18] = new int[2] { 256, 271 };
        xy[19] = new int[2] { 263, 261 };
        xy[20] = new int[2] { 271, 261 };
        xy[21] = new int[2] { 276, 251 };
        xy[22] = new int[2] { 285, 248 };
        xy[23] = new int[2] { 293, 245 };
        xy[24] = new int[2] { 297, 238 };
        xy[25] = new int[2] { 304, 232 };
        xy[26] = new int[2] { 313, 229 };
        xy[27] = new int[2] { 323, 230 };
        xy[28] = new int[2] { 327, 239 };
        xy[29] = new int[2] { 335, 236 };
        xy[30] = new int[2] { 347, 234 };
        xy[31] = new int[2] { 363, 232 };
        xy[32] = new int[2] { 375, 233 };
        xy[33] = new int[2] { 391, 230 };
        xy[34] = new int[2] { 405, 231 };
        xy[35] = new int[2] { 419, 235 };
        xy[36] = new int[2] { 431, 241 };
        xy[37] = new int[2] { 434, 250 };
        // The first value drops here from 434 to 430, so it is not strictly increasing and cannot
        // be binary-searched.
        xy[38] = new int[2] { 430, 257 };
        xy[39] = new int[2] { 442, 259 };
        xy[40] = new int[2] { 454, 262 };
        xy[41] = new int[2] { 456, 270 };
        xy[42] = new int[2] { 457, 279 };
        xy[43] = new int[2] { 465, 288 };
        xy[44] = new int[2] { 467, 298 };
        xy[45] = new int[2] { 475, 308 };
        xy[46] = new int[2] { 485, 318 };
        xy[47] = new int[2] { 493, 316 };
        xy[48] = new int[2] { 504, 321 };
        xy[49] = new int[2] { 513, 330 };
        xy[50] = new int[2] { 525, 334 };
        xy[51] = new int[2] { 533, 341 };
        xy[52] = new int[2] { 544, 343 };
        xy[53] = new int[2] { 549, 334 };
        xy[54] = new int[2] { 560, 329 };
        // The second value falls from 329 at index 54 to 181 at index 68, while the first value
        // goes back from 560 to 539 by index 58 and dips to 507 at index 67 before rising again.
        xy[55] = new int[2] { 557, 320 };
        xy[56] = new int[2] { 554, 311 };
        xy[57] = new int[2] { 545, 300 };
        xy[58] = new int[2] { 539, 289 };
        xy[59] = new int[2] { 544, 274 };
        xy[60] = new int[2] { 542, 257 };
        xy[61] = new int[2] { 535, 241 };
        xy[62] = new int[2] { 531, 231 };
        xy[63] = new int[2] { 523, 222 };
        xy[64] = new int[2] { 517, 212 };
        xy[65] = new int[2] { 517, 203 };
        xy[66] = new int[2] { 517, 194 };
        xy[67] = new int[2] { 507, 189 };
        xy[68] = new int[2] { 509, 181 };
        xy[69] = new int[2] { 520, 180 };
        xy[70] = new int[2] { 533, 179 };
        xy[71] = new int[2] { 542, 176 };
        xy[72] = new int[2] { 550, 173 };
        xy[73] = new int[2] { 563, 178 };
        xy[74] = new int[2] { 573, 180 };
        xy[75] = new int[2] { 581, 182 };
        xy[76] = new int[2] { 588, 176 };
        xy[77] = new int[2] { 597, 173 };
        xy[78] = new int[2] { 606, 175 };
        xy[79] = new int[2] { 613, 178 };
        xy[80] = new int[2] { 621, 174 };
        xy[81] = new int[2] { 632, 171 };
        xy[82] = new int[2] { 643, 172 };
        xy[83] = new int[2] { 652, 173 };
        xy[84] = new int[2] { 660, 168 };
        xy[85] = new int[2] { 670, 167 };
        xy[86] = new int[2] { 680, 172 };
        xy[87] = new int[2] { 686, 169 };
        xy[88] = new int[2] { 696, 165 };
        xy[89] = new int[2] { 705, 162 };
        xy[90] = new int[2] { 713, 156 };
        xy[91] = new int[2] { 721, 151 };
        xy[92] = new int[2] { 724, 144 };
        xy[93] = new int[2] { 725, 136 };
        xy[94] = new int[2] { 729, 130 };
        xy[95] = new int[2] { 738, 127 };
        xy[96] = new int[2] { 748, 133 };
        xy[97] = new int[2] { 757, 134 };
        xy[98] = new int[2] { 769, 133 };
        // Index 99 is the last slot; reading xy[100] throws IndexOutOfRangeException.
        xy[99] = new int[2] { 779, 127 };
    }
}
