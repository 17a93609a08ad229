/*
 * Per-gun stat ranges (the base value and the value after every upgrade) and the currency a gun is
 * bought with, indexed like LoadGunData.GunDataList (0 = the starting gun, 16 guns). Currency is
 * Constants.WEAPON_PURCHASE_CURRENCY_CASH (1) or _GOLD (2): the three guns after the starting one, the
 * ones the in-game special offer sells, and the four snipers at 12 to 15 cost gold. The same numbers
 * as the guns' data (play/data: LoadGunData, GunInfoManager) and the game server's price list.
 */
public static class STATCONSTANTS {
	public static int[] GunMinDamage = { 50, 60, 75, 90, 100, 120, 140, 160, 185, 210, 240, 270, 110, 135, 165, 200 };
	public static int[] GunMaxDamage = { 100, 130, 160, 190, 220, 250, 275, 295, 315, 330, 340, 350, 230, 260, 300, 340 };
	public static float[] GunMinStability = { 20, 25, 30, 35, 36, 38, 40, 43, 46, 50, 53, 56, 40, 45, 50, 55 };
	public static float[] GunMaxStability = { 50, 55, 60, 70, 71, 72, 72, 73, 73, 74, 74, 75, 71, 72, 73, 75 };
	public static float[] GunMinZoom = { 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 18, 20, 22, 24 };
	public static float[] GunMaxZoom = { 30, 34, 38, 42, 46, 50, 54, 58, 62, 66, 68, 70, 46, 50, 54, 58 };
	public static int[] GunMinCapacity = { 4, 5, 5, 6, 6, 6, 6, 7, 7, 7, 7, 8, 6, 7, 7, 8 };
	public static int[] GunMaxCapacity = { 7, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8 };
	public static int[] gunPurchasePriceType = { 1, 2, 2, 2, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2 };
}
