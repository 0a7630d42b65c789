using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TelmeNix.Forms.InfoControls;

namespace TelmeNix.Data_objects
{
    /// <summary>
    /// One inspection report of a template revision: the measured result and the out-of-range flag
    /// of every measurement, per location. It is saved as its own XML file in the revision folder.
    /// </summary>
    public class Report
    {
        /// <summary>
        /// The result of one measurement; locId is the location it was measured at, -1 for none.
        /// result stays null until a value is entered.
        /// </summary>
        public class DimResult
        {
            public int mid;
            public int locId = -1;
            public double? result;
            public bool outOfRange;
        }

        private List<DimResult> results;

        public int ReportNumber { get; private set; }

        public Report(int reportNum)
        {
            ReportNumber = reportNum;
            results = new List<DimResult>();
        }

        /// <summary>
        /// A new report holds one empty result for every measurement of the template.
        /// </summary>
        public Report(int reportNum, ref ReportTemplate template)
        {
            ReportNumber = reportNum;
            results = template.getDimListForRefresh();
        }

        public static string GetRevReportPath(string revisionKey, int reportNum)
        {
            return Path.Combine(revisionKey, "Report" + reportNum + ".xml");
        }

        public DimResult GetResult(int mId, int locId)
        {
            return results.FirstOrDefault(r => r.mid == mId && r.locId == locId);
        }

        /// <summary>
        /// Records the out-of-range flag of a measurement at a location (0 or less: none).
        /// </summary>
        public void SetLocationReport(int locId, int mId, bool outOfRange)
        {
            FindOrAdd(locId, mId).outOfRange = outOfRange;
        }

        /// <summary>
        /// Records the measured value of a measurement at a location (0 or less: none).
        /// </summary>
        public void SetLocationReport(int locId, int mId, double value)
        {
            FindOrAdd(locId, mId).result = value;
        }

        private DimResult FindOrAdd(int locId, int mId)
        {
            int key = locId > 0 ? locId : -1;
            DimResult res = GetResult(mId, key);
            if (res == null)
            {
                res = new DimResult();
                res.mid = mId;
                res.locId = key;
                results.Add(res);
            }
            return res;
        }

        public void SaveToXml(string revNamePath, ref string errMsg)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Report");
                root.SetAttribute("number", ReportNumber.ToString(CultureInfo.InvariantCulture));
                doc.AppendChild(root);
                foreach (DimResult r in results)
                {
                    XmlElement el = doc.CreateElement("DimResult");
                    el.SetAttribute("mid", r.mid.ToString(CultureInfo.InvariantCulture));
                    el.SetAttribute("locId", r.locId.ToString(CultureInfo.InvariantCulture));
                    if (r.result.HasValue)
                    {
                        el.SetAttribute("result", r.result.Value.ToString("R", CultureInfo.InvariantCulture));
                    }
                    el.SetAttribute("outOfRange", r.outOfRange.ToString());
                    root.AppendChild(el);
                }
                doc.Save(revNamePath);
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
        }

        public void LoadXml(string revNamePath, ref string errMsg)
        {
            results.Clear();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(revNamePath);
                foreach (XmlElement el in doc.DocumentElement.SelectNodes("DimResult"))
                {
                    DimResult r = new DimResult();
                    r.mid = int.Parse(el.GetAttribute("mid"), CultureInfo.InvariantCulture);
                    r.locId = int.Parse(el.GetAttribute("locId"), CultureInfo.InvariantCulture);
                    if (el.HasAttribute("result"))
                    {
                        r.result = double.Parse(el.GetAttribute("result"), CultureInfo.InvariantCulture);
                    }
                    r.outOfRange = bool.Parse(el.GetAttribute("outOfRange"));
                    results.Add(r);
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
        }

        internal void clean()
        {
            results.Clear();
        }

        /// <summary>
        /// Results of a shaped location: the location's own measurements, then the shape's
        /// measurements and assemblies measured at it.
        /// </summary>
        public Control GetReportLocationControl(LocationData location, ShapeData shape, int reportAmount)
        {
            IEnumerable<DimResult> locResults = ResultsOf(location.getMeasIdList(), -1);
            IEnumerable<DimResult> shapeResults = ResultsOf(shape.getMeasIdList(), location.ID);
            IEnumerable<DimResult> geoResults = ResultsOf(AssemblyIds(shape), location.ID);
            return new ReportLocationInfoControl(ref locResults, ref shapeResults, ref geoResults, ReportNumber,
                reportAmount, location, shape);
        }

        /// <summary>
        /// Results of a shape when locations are not used: the shape's measurements and assemblies
        /// at its (first) location.
        /// </summary>
        public Control GetShapeLocationControl(LocationData location, ShapeData shape, int reportAmount)
        {
            IEnumerable<DimResult> shapeResults = ResultsOf(shape.getMeasIdList(), location.ID);
            IEnumerable<DimResult> geoResults = ResultsOf(AssemblyIds(shape), location.ID);
            return new ReportLocationInfoControl(ref shapeResults, ref geoResults, ReportNumber, reportAmount,
                location, shape);
        }

        public Control GetDimensionControl(MeasurmentData md, int locId, int subIndex, int reportAmount)
        {
            DimResult res = GetResult(md.ID, locId > 0 ? locId : -1);
            double value = res == null || !res.result.HasValue ? 0 : res.result.Value;
            bool outOfRange = res != null && res.outOfRange;
            return new ReportMeasInfoControl(value, outOfRange, ReportNumber, reportAmount, md);
        }

        private static List<int> AssemblyIds(ShapeData shape)
        {
            return shape.GetMeasurements().Values.Select(m => m.ID).ToList();
        }

        private IEnumerable<DimResult> ResultsOf(List<int> ids, int locId)
        {
            return results.Where(r => ids.Contains(r.mid) && r.locId == locId).ToList();
        }
    }
}
