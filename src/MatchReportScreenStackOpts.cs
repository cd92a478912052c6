/// <summary>
/// What a match report opens on (UI.ChangeScreen opts, ModalController.ShowMatchReportModal): the fixture.
/// </summary>
public class MatchReportScreenStackOpts
{
	public Fixture fixture;
}
