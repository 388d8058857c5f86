/*
 * Sends analytics events and user properties to Firebase Analytics, turning AnalyticsParameter
 * name/value pairs into Firebase parameters by their runtime type. Every public call first checks
 * a static error flag shared by all instances. The first exception from Firebase is logged and
 * sets that flag. After that, every reporting call on any instance returns without doing anything,
 * and nothing in this class clears the flag.
 */
using System;
using UnityEngine;
using Firebase.Analytics;
using Parameter = Firebase.Analytics.Parameter;

namespace VELREVEL.Analytics
{
	public struct AnalyticsParameter
	{
		public string	name;
		public object 	value;

		public AnalyticsParameter(string name, object value)
		{
			this.name = name;
			this.value = value;
		}
	}

	public class FirebaseAnalyticsService : IAnalyticsService
	{
		/// <summary>
		/// Static, so one failure disables every instance.
		/// </summary>
		static bool	firebaseAnalyticsError = false;

		public FirebaseAnalyticsService()
		{}

		public void ReportEvent(string name)
		{
			if(firebaseAnalyticsError)
				return;

			try
			{
				Firebase.Analytics.FirebaseAnalytics.LogEvent(name);
			}
			catch(Exception e)
			{
				Debug.LogError("[BI.FirebaseAnalyticsService] FirebaseAnalytics error: " + e.Message);
				firebaseAnalyticsError = true;
			}
		}

		public void ReportEvent(string name, string parameterName, object value)
		{
			if(firebaseAnalyticsError)
				return;

			try
			{
				// Wraps the single name/value pair in a one-element array so it goes through the
				// same type conversion as the array overload.
				Firebase.Analytics.FirebaseAnalytics.LogEvent(name, GetParametersArray(new AnalyticsParameter[]{ new AnalyticsParameter(parameterName, value) }));
			}
			catch(Exception e)
			{
				Debug.LogError("[BI.FirebaseAnalyticsService] FirebaseAnalytics error: " + e.Message);
				firebaseAnalyticsError = true;
			}
		}

		public void ReportEvent(string name, AnalyticsParameter[] parameters)
		{
			if(firebaseAnalyticsError)
				return;

			try
			{
				// A null parameters array makes GetParametersArray throw on its Length, which is
				// caught here and also sets the error flag.
				Firebase.Analytics.FirebaseAnalytics.LogEvent(name, GetParametersArray(parameters));
			}
			catch(Exception e)
			{
				Debug.LogError("[BI.FirebaseAnalyticsService] FirebaseAnalytics error: " + e.Message);
				firebaseAnalyticsError = true;
			}
		}

		public void SetUserProperty(string name, string value)
		{
			if(firebaseAnalyticsError)
				return;

			try
			{
				Firebase.Analytics.FirebaseAnalytics.SetUserProperty(name, value);
			}
			catch(Exception e)
			{
				Debug.LogError("[BI.FirebaseAnalyticsService] FirebaseAnalytics error: " + e.Message);

				firebaseAnalyticsError = true;
			}
		}

		/// <summary>
		/// The output keeps the input's length and order. Values of other types than string, int,
		/// float, long and double are sent as their text.
		/// </summary>
		static Parameter[] GetParametersArray(AnalyticsParameter[] parameters)
		{
			Parameter[] firebaseParams = new Parameter[parameters.Length];
			for(int i = 0; i < parameters.Length; i++)
			{
				AnalyticsParameter param = parameters[i];
				// The checks match exact boxed types, so a short or bool value falls through to
				// the Convert.ToString branch, as does a null value, which fails every check.
				if(param.value is string)
					firebaseParams[i] = new Parameter(param.name, (string)param.value);
				else if(param.value is int)
					firebaseParams[i] = new Parameter(param.name, (int)param.value);
				else if(param.value is float)
					firebaseParams[i] = new Parameter(param.name, (float)param.value);
				else if(param.value is long)
					firebaseParams[i] = new Parameter(param.name, (long)param.value);
				else if(param.value is double)
					firebaseParams[i] = new Parameter(param.name, (double)param.value);
				else
					firebaseParams[i] = new Parameter(param.name, Convert.ToString(param.value));
			}

			return firebaseParams;
		}
	};
}
