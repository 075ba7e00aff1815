// Stand-ins for the account pages of the sign-in and billing services.
using System.Windows.Controls;

namespace Aphalina.SaaS.Xaml
{
	/// <summary>
	/// Each control below is empty and draws nothing, whatever model is set as its DataContext.
	/// </summary>
	public class LoginControl : UserControl
	{
	}

	public class RecoverControl : UserControl
	{
	}

	public class RegisterControl : UserControl
	{
	}

	public class ChangeEMailControl : UserControl
	{
	}

	public class ChangePasswordControl : UserControl
	{
	}

	public class CouponControl : UserControl
	{
	}

	public class ProfileControl : UserControl
	{
	}

	public class SubscriptionManagerControl : UserControl
	{
	}
}
