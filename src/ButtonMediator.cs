using VELREVEL.Strange;

/// <summary>
/// Hooks the click before OnRegister, so subclasses that override OnRegister without calling base
/// still get OnClick on every click of the view's button.
/// </summary>
public abstract class ButtonMediator<T> : BIMediator<T> where T : ButtonView
{
    public override void PreRegister()
    {
        view.button.onClick.AddListener(OnClick);
    }

    protected abstract void OnClick();
}
