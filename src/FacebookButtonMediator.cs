/*
 * Drives a FacebookButton view from the menu show/hide signal and, on click, opens the page either
 * in the installed app or in a browser, reporting which one to analytics.
 */
using VELREVEL.Analytics;
using UnityEngine;

public class FacebookButtonMediator : ButtonMediator<FacebookButton>
{
    [Inject]
    public ShowHideMenuSignal menuSignal { get; set; }

    [Inject]
    public IAnalyticsService analyticsService { get; set; }

    public override void OnRegister()
    {
        // The listener is removed in OnRemove, so a removed mediator stops reacting.
        menuSignal.AddListener(OnMenuSignal);
    }

    private void OnMenuSignal(bool on)
    {
        if (on)
        {
            view.Show();
        }
        else
        {
            view.Hide();
        }
    }

    public override void OnRemove()
    {
        menuSignal.RemoveListener(OnMenuSignal);
    }

    protected override void OnClick()
    {
        if (PackageManagerAsistant.IsAppInstalled("com.facebook.katana"))
        {
            Application.OpenURL("fb://page/0000000000000000");
            analyticsService.ReportEvent("facebookIconClicked", "facebookOpenMode", "application");
        }
        else
        {
            Application.OpenURL("https://www.facebook.com/examplestudiopage");
            analyticsService.ReportEvent("facebookIconClicked", "facebookOpenMode", "browser");
        }
    }
}
