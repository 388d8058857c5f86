namespace VELREVEL.Backend
{
    /// <summary>
    /// Remote data of one cross-promoted game.
    /// </summary>
    public class RemoteSingleCrossPromoData
    {
    }
}
