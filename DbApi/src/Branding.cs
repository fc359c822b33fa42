/*
 * Chooses a branded set of embedded resources and serves strings and bitmaps from it, keeping a
 * cache for each kind keyed by resource name. The static constructor of res creates both caches
 * and then applies the branding from SmuiOrig.SmuiApi.GetBranding(), so a ResourceManager exists
 * before the first lookup. SetBranding builds a manager for the chosen set in the executing
 * assembly and empties both caches, so later lookups read only the new set. WLS and WLB pass
 * straight through to the caching getters.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Collections.Generic;

namespace DbApi
{
    public class Branding
    {
        /// <summary>
        /// SetBranding gives Unspecified the same resources as Stamps.
        /// </summary>
        public enum Type
        {            
            Unspecified = 0,
            Stamps = 1,
            Quatalix = 2
        }
    }

    internal static class res
    {
        private const string moduleName = "DbApi.Resources";
        private static ResourceManager rm;
        private static Dictionary<string,string> stringCache;
        private static Dictionary<string,Bitmap> imageCache;

        /// <summary>
        /// The caches must exist before SetBranding runs, because SetResources clears them;
        /// swapping the order would throw a NullReferenceException.
        /// </summary>
        static res()
        {
            stringCache = new Dictionary<string,string>();
            imageCache = new Dictionary<string,Bitmap>();

            // initialize resource type
            res.SetBranding(SmuiOrig.SmuiApi.GetBranding());
        }

        internal static void SetBranding(Branding.Type type)
        {
            switch (type)
            {
                case Branding.Type.Stamps:
                case Branding.Type.Unspecified:
                    SetResources("Stamps");
                    break;
                case Branding.Type.Quatalix:
                    SetResources("Quatalix");
                    break;
                default:
                    // A value outside the named members, such as (Branding.Type)3 cast from an
                    // integer, throws here and leaves the current manager and caches as they were.
                    throw new ArgumentException(String.Format("Unknown Branding.Type value: {0}", type));
            }

            return;
        }

        private static void SetResources(string baseName)
        {
            // For example, "Quatalix" gives the resource name "DbApi.Resources.Quatalix".
            string resName = moduleName + "." + baseName;
            res.rm = new ResourceManager(resName, Assembly.GetExecutingAssembly());

            // clear caches
            res.stringCache.Clear();
            // Without clearing, entries cached under the previous branding would keep being
            // returned.
            res.imageCache.Clear();
        }

        private static string getstr(string name)
        {
            string resValue;
            if (res.stringCache.TryGetValue(name, out resValue)) return resValue;

            resValue = rm.GetString(name);
            if (resValue == null)
                // doesn't exist!  return string with question marks, cache it, and return
                resValue = "???";
            // The "???" placeholder is cached as well, so a missing string is looked up in the
            // manager only once.
            res.stringCache.Add(name, resValue);
            return resValue;
        }
        
        private static System.Drawing.Bitmap getimage(string name)
        {
            Bitmap bmp;
            if (res.imageCache.TryGetValue(name, out bmp)) return bmp;            

            Object o = rm.GetObject(name);
            // An object that exists but is not a Bitmap also gives null here.
            bmp = o as Bitmap;

            // cache the image only when it was found; a missing image is looked up again next time.
            if (bmp != null)
                res.imageCache.Add(name, bmp);

            return bmp;
        }

        /// <summary>
        /// Never returns null: a missing name gives "???".
        /// </summary>
        internal static string WLS(string name)
        {
            return getstr(name);
        }

        internal static System.Drawing.Bitmap WLB(string name)
        {
            return getimage(name);
        }
    }
}
