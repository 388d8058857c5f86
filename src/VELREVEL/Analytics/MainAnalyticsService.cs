/*
 * Fans every analytics call out to a list of services, calling each in list order with the same
 * arguments, so callers can report to several back ends through one IAnalyticsService.
 */
using System.Collections.Generic;

namespace VELREVEL.Analytics
{
    public class MainAnalyticsService : IAnalyticsService
    {
        private readonly List<IAnalyticsService> serviceList;


        /// <summary>
        /// Stores the list reference itself, so later changes to that list change who receives
        /// reports; a null list makes every call throw.
        /// </summary>
        public MainAnalyticsService(List<IAnalyticsService> serviceList)
        {
            this.serviceList = serviceList;
        }


        public void ReportEvent(string name)
        {
            // An exception from one service ends the loop, so services after it miss that call.
            foreach (IAnalyticsService service in serviceList)
            {
                service.ReportEvent(name);
            }
        }


        public void ReportEvent(string name, string parameterName, object value)
        {
            foreach (IAnalyticsService service in serviceList)
            {
                service.ReportEvent(name, parameterName, value);
            }
        }


        public void ReportEvent(string name, AnalyticsParameter[] parameters)
        {
            foreach (IAnalyticsService service in serviceList)
            {
                service.ReportEvent(name, parameters);
            }
        }


        public void SetUserProperty(string name, string value)
        {
            foreach (IAnalyticsService service in serviceList)
            {
                service.SetUserProperty(name, value);
            }
        }
    }
}
