/*
 * Builds the fixed, ordered list of targets a condition can be set on, starting with the EXIF
 * fields and ending with the file fields.
 */
using System.Collections.Generic;

namespace Rexifer
{
    public class CompareTargetList
    {
        /// <summary>
        /// 比較項目リストの取得
        /// </summary>
        public static CompareTarget[] GetList()
        {
            // Each call constructs new instances, so bounds set on one list's Compare objects
            // never affect another call's list.
            List<CompareTarget> list = new List<CompareTarget>();
            list.AddRange(new CompareTarget[] {
                new ExifMaker(),
                new ExifModel(),
                new ExifFNumberl(),
                new ExifISO(),
                new ExifExposureTime(),
                new ExifOriginalDateTime(),
                new ExifExposureBiasValue(),
                new ExifMaxApertureValue(),
                new ExifFlash(),
                new ExifFocalLength(),
                new ExifImageWidth(),
                new ExifImageHeight(),
                new FileName(),
                new FileSize(),
                new FileExtention(),
                });

            return list.ToArray();
        }
    }
}
