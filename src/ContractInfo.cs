/// <summary>
/// Holds contract terms during negotiation: wages, fee and count start at zero, while demanded
/// wages and previous offer start at -1.
/// </summary>
public class ContractInfo
{
    public int wagespw;
    public int signingFee;

    public int demandedWages;
    public int previeousOffer;
    public short negotiationCount;

    public ContractInfo()
    {
        wagespw = 0;
        signingFee = 0;

        demandedWages = -1;
        previeousOffer = -1;
        
        negotiationCount = 0;
    }
}
