/// <summary>
/// Stage of an international tournament (Assets.src.InternationalComp).
/// </summary>
public enum InternationalCompStatus
{
	GroupStage,
	CupStage
}
