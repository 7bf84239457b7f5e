/// <summary>
/// One gun's entry in LoadGunData's list.
/// </summary>
[System.Serializable]
public class GunData
{
}
