/// <summary>
/// Stage of a continental competition; Game.Continue acts on NotInitialised, GroupStageComplete and
/// AwaitingCupDraw.
/// </summary>
public enum ContinentalCompStatus
{
	NotInitialised,
	GroupStage,
	GroupStageComplete,
	AwaitingCupDraw,
	CupStage
}
