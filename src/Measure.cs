/*
 * Holds one measurement record: a name, result and setting values kept as strings, a list of raw
 * values, two lists of short graph points and an id string. Both constructors store the caller's
 * lists by reference and then derive AverageRa as the absolute value of the mean of the filtered
 * points. The first constructor always draws a new id from a shared Random. The second keeps a
 * given id, such as one Session.LoadData reads back from a saved file, and draws a new one only
 * for the empty string. Every other field changes only through its property after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IXMEBEX
{
    /// <summary>
    /// Every property is a plain get/set over its own field with no validation or change
    /// notification; only guid lacks a setter, so a record's id is fixed once a constructor has
    /// run.
    /// </summary>
    public class Measure
    {
        /// <summary> One generator for every guid, so measures built in the same clock tick get different guids. </summary>
        private static readonly Random _GuidRandom = new Random();

        /// <summary>
        /// Holds either a decimal string from _GuidRandom or the text passed to the second
        /// constructor; despite its name it is not in System.Guid format, and it is null if null is
        /// passed there.
        /// </summary>
        private string _guid = null;
        private string _MeasureName = null;
        /// <summary>
        /// _Ra, _Rq, _Rz and _Rt are filled by both constructors, while _Rp, _Rv, _Rc, _Rsm and
        /// _Rsk are filled only through PeakHeight, ValleyDepth, ElementHeight, ElementWidth and
        /// Skewness, so they stay null until those setters run; all are strings, so nothing checks
        /// that they hold numbers.
        /// </summary>
        private string _Ra = null;
        private string _Rq = null;
        private string _Rz = null;
        private string _Rt = null;
        private string _Rp = null;
        private string _Rv = null;
        private string _Rc = null;
        private string _Rsm = null;
        private string _Rsk = null;
        private string _OrderParameter = null;
        private string _SamplingLength = null;
        private string _EvaluationLength = null;
        
        /// <summary>
        /// Both constructors replace these empty initial lists with the lists they receive, so
        /// afterwards they are the caller's own objects, not copies, and changes made through the
        /// caller's reference show up in this record.
        /// </summary>
        private List<double> _Measures = new List<double>();
        private List<short> _PointsGraphOriginalData = new List<short>();
        private List<short> _PointsGraphFilterData = new List<short>();

        /// <summary>
        /// Stays 0 when the filtered point list is empty; otherwise it is set once by the
        /// constructor and is not recomputed when PointsGraphFilterData is later replaced.
        /// </summary>
        private double _AverageRa = 0;

        /// <summary>
        /// Neither constructor sets it, so ToString returns null until SerialNumber is assigned.
        /// </summary>
        private string _SerialNumber = null;

        private string _Unit = null;
        private string _Language = null;

        /// <summary>
        /// Defaults to false, and neither constructor changes it.
        /// </summary>
        private bool _NewMeasure = false;

        public string guid
        {
            // MethodImplOptions.NoInlining, repeated on every accessor and constructor in this
            // file, only keeps the JIT from inlining the method; it does not change what is
            // returned or stored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _guid;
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

        public string ArithmeticRoughness
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Ra;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Ra = value;
            }
        }



        public string RmsRoughness
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Rq;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Rq = value;
            }
        }


        public string ElementWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Rsm;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Rsm = value;
            }
        }


        public string Skewness
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Rsk;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Rsk = value;
            }
        }


        public string TenPointHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Rz;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Rz = value;
            }
        }


        public string TotalHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Rt;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Rt = value;
            }
        }




        public string PeakHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Rp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Rp = value;
            }
        }


        public string ValleyDepth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Rv;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Rv = value;
            }
        }


        public string ElementHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Rc;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Rc = value;
            }
        }



        public string SerialNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _SerialNumber;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _SerialNumber = value;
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

        public string OrderParameter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _OrderParameter;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _OrderParameter = value;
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


        public string Unit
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

        public string Language
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Language;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Language = value;
            }
        }

        /// <summary>
        /// The setter swaps the list reference; AverageRa comes from PointsGraphFilterData, not
        /// from this list.
        /// </summary>
        public List<double> Measures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Measures;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _Measures = value;
            }
        }


        public List<short> PointsGraphOriginalData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _PointsGraphOriginalData;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _PointsGraphOriginalData = value;
            }
        }

        /// <summary>
        /// Assigning a new list here leaves AverageRa at the value computed from the list given to
        /// the constructor.
        /// </summary>
        public List<short> PointsGraphFilterData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _PointsGraphFilterData;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _PointsGraphFilterData = value;
            }
        }

        /// <summary>
        /// Settable directly, so a caller can overwrite the constructor's derived value with one
        /// that no longer matches the points.
        /// </summary>
        public double AverageRa
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _AverageRa;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _AverageRa = value;
            }
        }

        public bool NewMeasure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _NewMeasure;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _NewMeasure = value;
            }
        }





        #region The X-Axis values
        /// <summary> The property AxisX. Field name X-axis </summary>
        private List<double> m_AxisX = new List<double>();
        /// <summary> Gets or sets the property AxisX. </summary>
        public List<double> AxisX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.m_AxisX;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the given list itself; nothing here ties its length to the point lists.
                this.m_AxisX = value;
            }
        }
        #endregion





        /// <summary>
        /// Takes no id, so each call draws a new one; the other arguments map to fields by position
        /// and are stored unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Measure(string _MeasureName, string _Ra, string _Rq, string _Rz, string _Rt, string _OrderParameter, string _SamplingLength, string _EvaluationLength, System.Collections.Generic.List<double> _Measures, System.Collections.Generic.List<short> _PointsGraphOriginalData, System.Collections.Generic.List<short> _PointsGraphFilterData)
        {
            // Random.Next returns a value from 0 up to int.MaxValue - 1, so the id is a string of
            // one to ten digits, for example "48213".
            _guid = _GuidRandom.Next().ToString();

            // The parameters share the fields' names, so this. is what selects the field; without
            // it each line would assign the parameter to itself and leave the field at its
            // default.
            this._MeasureName = _MeasureName;
            this._Ra = _Ra;
            this._Rq = _Rq;
            this._Rz = _Rz;
            this._Rt = _Rt;

            this._OrderParameter = _OrderParameter;
            this._SamplingLength = _SamplingLength;
            this._EvaluationLength = _EvaluationLength;
            this._Measures = _Measures;
            this._PointsGraphOriginalData = _PointsGraphOriginalData;
            this._PointsGraphFilterData = _PointsGraphFilterData;

            // A null filter list throws NullReferenceException here, after the fields above are
            // already assigned; an empty list skips the block, which leaves AverageRa at 0 and
            // avoids dividing by a zero count.
            if (_PointsGraphFilterData.Count> 0) 
            {
                double average = 0;

                // Summing into a double means the total does not wrap as a short or int sum could
                // on a long list.
                for (int i=0; i< _PointsGraphFilterData.Count; i++) 
                {
                    average += _PointsGraphFilterData[i];
                }

                // The absolute value is taken of the mean, not of each point: points -3, 1 and -4
                // sum to -6, the mean is -2 and AverageRa becomes 2, whereas averaging magnitudes
                // would give 8/3. Dividing the double total by the int Count keeps fractions, so
                // points 1 and 2 give 1.5.
                average = System.Math.Abs(average / _PointsGraphFilterData.Count);

                this._AverageRa = average;
            }
        }


        /// <summary>
        /// Matches the constructor above except for the id rule; the field assignments and the
        /// averaging are written out twice, so a change to one has to be made in both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Measure(string _MeasureName, string _Ra, string _Rq, string _Rz, string _Rt, string _OrderParameter, string _SamplingLength, string _EvaluationLength, System.Collections.Generic.List<double> _Measures, System.Collections.Generic.List<short> _PointsGraphOriginalData, System.Collections.Generic.List<short> _PointsGraphFilterData, string guid)
        {
            // Only the exact empty string draws a new id; null is not equal to "" and is stored as
            // null, and any other text, such as an id read back from a saved file, is kept as
            // given.
            if (guid == "")
            {
                _guid = _GuidRandom.Next().ToString();
            }
            else
                this._guid = guid;

            this._MeasureName = _MeasureName;
            this._Ra = _Ra;
            this._Rq = _Rq;
            this._Rz = _Rz;
            this._Rt = _Rt;

            this._OrderParameter = _OrderParameter;
            this._SamplingLength = _SamplingLength;
            this._EvaluationLength = _EvaluationLength;
            this._Measures = _Measures;
            this._PointsGraphOriginalData = _PointsGraphOriginalData;
            this._PointsGraphFilterData = _PointsGraphFilterData;

            // Same averaging as in the first constructor: an empty list leaves AverageRa at 0, and
            // a null list throws.
            if (_PointsGraphFilterData.Count > 0)
            {
                double average = 0;

                for (int i=0; i< _PointsGraphFilterData.Count;i++) 
                {
                    average += _PointsGraphFilterData[i];
                }

                average = System.Math.Abs(average / _PointsGraphFilterData.Count);



                this._AverageRa = average;
            }
        }


        /// <summary>
        /// Returns the serial number rather than the name or id, so anything that shows a Measure
        /// through ToString gets null until SerialNumber is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return _SerialNumber;
        }
    }
}
