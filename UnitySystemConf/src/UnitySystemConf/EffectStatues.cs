/*
 * Holds one effect's configuration as raw strings, one public field per column. It covers the ID
 * and level, an operation, four values, the channel total and interval times, type and interaction
 * settings, and three layers. Each layer has up to three attribute ID/value pairs plus an
 * operation type and three parameters.
 */
namespace UnitySystemConf
{
    public class EffectStatues
    {
        public string effectID;

        public string effectLv;

        public string operEnum;

        public string value0;

        public string value1;

        public string value2;

        public string value3;

        public string chanTatolTime;

        public string chanIntTime;

        public string effType;

        public string interType;

        public string InterIDList;

        public string OverMax;

        public string hitEff;

        public string keepEff;

        /// <summary>
        /// Layer fields follow one pattern per layer number. The operation and parameter fields of
        /// all three layers are declared before the layer 2 and layer 3 attribute pairs.
        /// </summary>
        public string layer1AttrID1;

        public string layer1AttrValue1;

        public string layer1AttrID2;

        public string layer1AttrValue2;

        public string layer1AttrID3;

        public string layer1AttrValue3;

        public string layer1OperType;

        public string layer1Para1;

        public string layer1Para2;

        public string layer1Para3;

        public string layer2OperType;

        public string layer2Para1;

        public string layer2Para2;

        public string layer2Para3;

        public string layer3OperType;

        public string layer3Para1;

        public string layer3Para2;

        public string layer3Para3;

        public string layer2AttrID1;

        public string layer2AttrValue1;

        public string layer2AttrID2;

        public string layer2AttrValue2;

        public string layer2AttrID3;

        public string layer2AttrValue3;

        public string layer3AttrID1;

        public string layer3AttrValue1;

        public string layer3AttrID2;

        public string layer3AttrValue2;

        public string layer3AttrID3;

        public string layer3AttrValue3;
    }
}
