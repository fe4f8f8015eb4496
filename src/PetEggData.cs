/// <summary>
/// 宠物蛋 (Config/Eggs), 价格来自商店.
/// </summary>
public class PetEggData
{
    public int EggID;
    public string PetName;
    public string PetDetail;
    public int PetPrice;
    public PriceType PriceType;
    public EggType MyType;
    public bool IsUsing;
}
