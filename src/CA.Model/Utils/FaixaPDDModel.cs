namespace CA.Model.Utils
{
    /// <summary>
    /// Faixa de provisão para devedores duvidosos (PDD).
    /// </summary>
    public class FaixaPDDModel
    {
    }
}
