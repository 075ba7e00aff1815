// Stand-in for the sign-in, billing and analytics services: the user stays signed out, views are traced.
using System.Diagnostics;

namespace Aphalina.SaaS
{
	public interface IAnalyticsService
	{
		void TrackView(string name);
	}

	public class TraceAnalyticsService : IAnalyticsService
	{
		/// <summary>
		/// Each view becomes one trace line.
		/// </summary>
		public void TrackView(string name)
		{
			Trace.WriteLine("view: " + name);
		}
	}

	public class UserModel
	{
		public void UpdateUserSession()
		{
			Trace.WriteLine("user session: signed out");
		}
	}

	/// <summary>
	/// Each model below is empty, holding no state.
	/// </summary>
	public class LoginModel
	{
	}

	public class RecoverPasswordModel
	{
	}

	public class RegistrationModel
	{
	}

	public class ChangeEMailModel
	{
	}

	public class ChangePasswordModel
	{
	}

	public class CouponModel
	{
	}

	public class ProfileModel
	{
	}

	public class SubscriptionManagerModel
	{
	}
}
