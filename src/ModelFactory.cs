/// <summary>
/// 由数据生成模型.
/// </summary>
public class ModelFactory
{
    /// <summary>
    /// The avatar name is the pet ID as text, so ID 12 gives "12".
    /// </summary>
    public static PlayerModel GetPetModelByData(PetData data)
    {
        PlayerModel model = new PlayerModel();
        model.AvatarName = data.PetID.ToString();
        model.Data = data;
        return model;
    }
}
