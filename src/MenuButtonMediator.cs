/// <summary>
/// Each click opens or closes the menu.
/// </summary>
public class MenuButtonMediator : ButtonMediator<MenuButtonView>
{
    [Inject]
    public ShowHideMenuSignal showHideMenuSignal { get; set; }

    protected override void OnClick()
    {
        view.on = !view.on;
        showHideMenuSignal.Dispatch(view.on);
    }
}
