/*
 * A capacity-bound list of indicator descriptions that XmlSerializer can write with the listed
 * derived types; IsFull reports when Count reaches Capacity.
 */
using System.Xml.Serialization;
using SolvoZa;

namespace IED
{
    [XmlInclude(typeof(LedEnipDecription))]
    [XmlInclude(typeof(TouchEnipDecription))]
    [XmlInclude(typeof(MimicEnipDecription))]
    public class IndicatorEnipDescriptionCollection : RestrictedList<IndicatorEnipDescription>
    {
        public bool IsFull { get { return this.Count == this.Capacity; } }
        public IndicatorEnipDescriptionCollection(int capacity) : base (capacity) { }
    }
}
