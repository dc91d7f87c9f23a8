/*
 * Holds the resource paths of the nitro and explosion effect prefabs and loads each through
 * Global.LoadPrefab.
 */
using UnityEngine;
using LitJson;

public static class EffectData
{
	const string NITRO_PREFAB_PATH = "Prefabs/Effect/Nitro/NitrogenEff";
	public const string EXPLOSION_PREFAB_PATH = "Prefabs/Effect/Explosion/Explosion";
	
	public static GameObject LoadNitroPrefab()
	{
		return Global.LoadPrefab(NITRO_PREFAB_PATH);	
	}
	
	public static GameObject LoadExplosionPrefab()
	{
		return Global.LoadPrefab(EXPLOSION_PREFAB_PATH);
	}
	
}
