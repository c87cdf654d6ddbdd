namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// TPS63030/31: the buck-boost with internal compensation of the TPS6300x family (DesignTPS6303x
    /// shares its custom messages too), so its loop is modelled by the TPS6300x calculator as it is.
    /// </summary>
    public class GainPhaseCalculatorTPS6303x : GainPhaseCalculatorTPS6300x
    {
    }
}
