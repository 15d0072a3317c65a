/*
 * Declares Result, an API result type that exposes its Status.
 */
using Com.Google.Android.Gms.Common.Api;
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
}
