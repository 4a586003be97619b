// Stand-in for Com.Google.Android.Gms.Common.Api.Status: the type src/'s Result interface names.
namespace Com.Google.Android.Gms.Common.Api {
	public class Status {
	}
}
