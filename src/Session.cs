/*
 * Holds the settings of one measuring session and reads or writes one measurement as an eight-line
 * text file. Most members are plain get/set properties with fixed defaults. SaveData writes its
 * arguments, not this session's fields, in a fixed line order. LoadData reads the same positions
 * back into this session's fields and into a caller's list of values, skipping the filtered-point
 * line. The static CurrentMeasure and medList are shared by every Session for the whole process,
 * and no setter marks Changed, so callers have to keep that flag themselves.
 */
using System; 
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using PMFRM2M;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;


namespace IXMEBEX
{
    public class Session
    {
        /// <summary>
        /// These defaults are held as strings; LoadData replaces Parameter, SamplingLength and
        /// EvaluationLength with the raw text of the file's third, fourth and fifth lines, with no
        /// parsing or checks.
        /// </summary>
        private string _Parameter = "Ra";
        private string _SamplingLength = "0.08";
        private string _EvaluationLength = "0.4";
        private string _MeasureName = "";
        /// <summary>
        /// Held as text; LoadData fills it from the file's seventh line, and SaveData writes
        /// whatever string it is given.
        /// </summary>
        private string _measureAverage = "0";
        /// <summary>
        /// Initialized per instance when the Session is created, so Timestamp is the construction
        /// time until it is set; LoadData does not change it.
        /// </summary>
        private DateTime _dt = DateTime.Now;
        /// <summary>
        /// Empty until set or until LoadData reads the file's eighth line; passed as "" to the
        /// second Measure constructor, it makes that constructor draw a fresh id.
        /// </summary>
        private string _guid = "";
        /// <summary>
        /// No member of this class sets it, so it stays false until a caller assigns Changed.
        /// </summary>
        private bool _Changed = false;

        /// <summary>
        /// LoadData sets _FileName before it reads anything, even for an empty name, so the new
        /// name is kept even if the read then throws.
        /// </summary>
        private string _Name = "";
        private string _FileName = "";

        private MITEZA_RT1200_GLOBALS.GlobalUnits _Unit = MITEZA_RT1200_GLOBALS.GlobalUnits.MICRONS; 

        private MITEZA_RT1200_GLOBALS.GlobalLevel _Level = MITEZA_RT1200_GLOBALS.GlobalLevel.SENSOR_CONTROL;

        /// <summary>
        /// Both start at default(DateTime), which is DateTime.MinValue, until assigned, and nothing
        /// here ties them to each other or to Duration.
        /// </summary>
        private DateTime _StartTime;
        private DateTime _StopTime;
        private int _Duration = 10;

        private MITEZA_RT1200_GLOBALS.GlobalStartTrigger _Trigger = MITEZA_RT1200_GLOBALS.GlobalStartTrigger.MANUAL;

        private double _Threshold = 200.0;

        private MITEZA_RT1200_GLOBALS.GlobalAlertType _AlertType = MITEZA_RT1200_GLOBALS.GlobalAlertType.SINGLE_LEVEL; 

        /// <summary>
        /// These are independent doubles: the setters do not keep MinLevel below MaxLevel or
        /// FracLevel between the two.
        /// </summary>
        private double _MinLevel = 50.0;
        private double _MaxLevel = 100.0;
        private double _FracLevel = 50.0;

        /// <summary>
        /// Static, so it is shared by all Session instances and lives for the whole process. It is
        /// null until assigned.
        /// </summary>
        public static Measure CurrentMeasure;
        /// <summary>
        /// Static like CurrentMeasure, so the list and the Measures in it outlive any Session; it
        /// starts empty, and this class never adds to it.
        /// </summary>
        public static List<Measure> medList = new List<Measure>();

        public string Parameter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Parameter;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Parameter = value;
            }
        }


        public string SamplingLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _SamplingLength;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _SamplingLength = value;
            }
        }


        public string EvaluationLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _EvaluationLength;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _EvaluationLength = value;
            }
        }


        public string MeasureName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _MeasureName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _MeasureName = value;
            }
        }

        public string MeasureAverage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _measureAverage;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _measureAverage = value;
            }
        }

        public DateTime Timestamp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _dt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _dt = value;
            }
        }

        public string guid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _guid;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _guid = value;
            }
        }

        public bool Changed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Changed;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Changed = value;
            }
        }

        public string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Name = value;
            }
        }

        public string Filename
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _FileName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _FileName = value;
            }
        }

        public MITEZA_RT1200_GLOBALS.GlobalUnits Unit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Unit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Unit = value;
            }
        }

        public MITEZA_RT1200_GLOBALS.GlobalLevel Level
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Level;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Level = value;
            }
        }

        public DateTime StartTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _StartTime;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _StartTime = value;
            }
        }

        public DateTime StopTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _StopTime;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _StopTime = value;
            }
        }

        public int Duration
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Duration;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Duration = value;
            }
        }


        public MITEZA_RT1200_GLOBALS.GlobalStartTrigger Trigger
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Trigger;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Trigger = value;
            }
        }


        public double Threshold
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Threshold;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Threshold = value;
            }
        }


        public MITEZA_RT1200_GLOBALS.GlobalAlertType AlertType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _AlertType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _AlertType = value;
            }
        }

        public double MinLevel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _MinLevel;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _MinLevel = value;
            }
        }


        public double MaxLevel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _MaxLevel;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _MaxLevel = value;
            }
        }

        public double FracLevel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _FracLevel;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _FracLevel = value;
            }
        }

        /// <summary>
        /// Does nothing beyond the field initializers, so a new Session has the defaults above and
        /// a Timestamp equal to its creation time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Session()
        {
        }


        /// <summary>
        /// The name is stored before it is checked, so Filename also takes an empty name. For a
        /// non-empty name the file that SaveData wrote is read: _values gets the saved values, and
        /// MeasureName, Parameter, SamplingLength, EvaluationLength, MeasureAverage and guid get the
        /// saved name, order parameter, lengths, average and guid; the filtered points are not read
        /// back. Returns true only for a non-empty name. A null name is stored first and then throws
        /// NullReferenceException when Length is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool LoadData(string filename, ref List<double> _values)
        {
            _FileName = filename;

            if (filename.Length > 0)
            {
                // File.ReadAllLines throws for a missing or unreadable file, and the indexes below
                // throw IndexOutOfRangeException when the file has fewer than eight lines; fields
                // assigned before the failing index keep their new values.
                string[] lines = File.ReadAllLines(filename);
                _MeasureName = lines[0];
                // Splits the second line on ';', drops empty pieces and parses each with the
                // invariant culture, the same culture SaveData writes with: "0.1;2.5" gives 0.1
                // and 2.5, and an empty line gives an empty list. A piece that is not a number
                // throws FormatException before _values is replaced. On success the caller's
                // variable refers to a new list, and the list it held before is left unchanged.
                _values = new List<double>(Array.ConvertAll(lines[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries), v => double.Parse(v, CultureInfo.InvariantCulture)));
                _Parameter = lines[2];
                _SamplingLength = lines[3];
                _EvaluationLength = lines[4];
                // The saved average is taken as text and is not recomputed from any values.
                _measureAverage = lines[6];
                // Kept exactly as read, so an id that was saved as the empty string comes back
                // empty.
                _guid = lines[7];
                return true;
            }

            return false;
        }


        /// <summary>
        /// Writes only its arguments: the parameters _SamplingLength, _EvaluationLength and
        /// _measureAverage hide this session's fields of the same names, so the session's own
        /// values are saved only if the caller passes them in. File.WriteAllLines replaces any
        /// existing file of that name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveData(string filename, string name, List<double> _values, string _OrderParameter, string _SamplingLength, string _EvaluationLength, List<short> _PointsGraphFilterData, string _measureAverage, string guid)
        {
            // The line order has to match the indexes LoadData reads, and each string argument has
            // to fit on one line, since a line break inside one would shift every later line. For
            // example, values 0.1 and 2.5 become "0.1;2.5" and points -3 and 12 become "-3;12".
            // The invariant culture keeps '.' as the decimal mark so it cannot clash with the
            // separator, and "R" is the round-trip format, so parsing gives back the same double.
            File.WriteAllLines(filename, new string[]
            {
                name,
                string.Join(";", _values.ConvertAll(v => v.ToString("R", CultureInfo.InvariantCulture))),
                _OrderParameter,
                _SamplingLength,
                _EvaluationLength,
                string.Join(";", _PointsGraphFilterData.ConvertAll(p => p.ToString(CultureInfo.InvariantCulture))),
                _measureAverage,
                guid
            });
		// Returns true whenever the write finishes; a failing write throws instead of returning
		// false, and a null list throws while the lines are being built, before anything is
		// written.
		return true;	
	}
	}
}
