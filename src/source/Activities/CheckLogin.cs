/*
 * Loads the saved account settings into a fresh QuickfaxConfig and returns Load's result; only on
 * success is it handed back through the ref parameter, so on failure the caller's config keeps its
 * old value and errori holds Load's message.
 */
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Net;
using Android.Telephony;
using Android.Util;
using Android.Widget;
using Android.Provider;

namespace Quickfax
{
    public static class CheckLogin
    {
        public static bool Check(ref string errori, ref QuickfaxConfig quickfax_config, Context cc)
        {
            errori = "";

            bool err_check = true;
	        QuickfaxConfig source = new QuickfaxConfig();
	        err_check = source.Load(ref errori,cc);
	        if (err_check)
	        {
                    quickfax_config = source;
	        }
            return err_check;
        }
    }
}
