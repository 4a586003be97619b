/*
 * Declares a result type whose implementers report a Status through getStatus.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api {
public interface Result {
    global::Com.Google.Android.Gms.Common.Api.Status getStatus();

}
}
