namespace VELREVEL.Analytics
{
    public interface IAnalyticsService
    {
        void ReportEvent(string name);

        void ReportEvent(string name, string parameterName, object value);

        void ReportEvent(string name, params AnalyticsParameter[] parameters);

        void SetUserProperty(string name, string value);
    }
}
