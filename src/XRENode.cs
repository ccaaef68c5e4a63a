/*
 * Holds one node of the tree read from the XML file. A section is made with the short constructor
 * and carries only a name, a type and child nodes. An item is made with the long constructor and
 * also carries its registry entry, its current values and its display attributes. The display
 * attributes are kept as the strings given, such as "null" for an absent bound or "0.1" for a
 * multiplier. Children are added from outside through the Nodes list, so sections can nest to any
 * depth.
 */
using System;
using System.Collections.Generic;

namespace XRE
{
    /// <summary>
    /// One node of the tree read from the XML file: a section, or an item bound to one or more registry values.
    /// </summary>
    class XRENode
    {
        /// <summary>
        /// Unknown is what GetNodeType returns for any type text that matches no other member, such
        /// as "bogus" or "Nothing".
        /// </summary>
        internal enum NodeType
        {
            Section,
            Integer,
            UInt,
            Long,
            ULong,
            Float,
            Boolean,
            String,
            Color,
            LOV,
            Unknown
        }

        /// <summary>
        /// Used for sections; Entry, Values and the display attributes stay null.
        /// </summary>
        internal XRENode(string name, NodeType type)
        {
            Name = name;
            Type = type;
        }

        /// <summary>
        /// Values keeps the very list passed in, so code that writes edited values into Values
        /// changes that list.
        /// </summary>
        internal XRENode(string entry, NodeType type, string name, List<object> values, string imageName, string hint, string width, string options, string unit, string minimum, string maximum, string increment, string decimalPlaces, string multiplier)
            : this(name, type)
        {
            Entry = entry;
            Values = values;
            ImageName = imageName;
            Hint = hint;
            Width = width;
            Options = options;
            Unit = unit;
            Minimum = minimum;
            Maximum = maximum;
            Increment = increment;
            DecimalPlaces = decimalPlaces;
            Multiplier = multiplier;
        }

        /// <summary>
        /// Turns an Item's type attribute into a NodeType; names are matched ignoring case, anything else is Unknown.
        /// </summary>
        internal static NodeType GetNodeType(string type)
        {
            // Members come back in declared order and the first ignore-case match wins; "integer"
            // gives Integer, "bogus" falls through to Unknown.
            foreach (NodeType nodeType in Enum.GetValues(typeof(NodeType)))
            {
                if (string.Equals(nodeType.ToString(), type, StringComparison.OrdinalIgnoreCase))
                    return nodeType;
            }

            return NodeType.Unknown;
        }

        internal string Name { get; private set; }

        internal NodeType Type { get; private set; }

        internal string Entry { get; private set; }

        /// <summary>
        /// Created empty with every node, so children can be added to a section without a null
        /// check.
        /// </summary>
        internal List<XRENode> Nodes { get; } = new List<XRENode>();

        internal List<object> Values { get; private set; }

        internal string ImageName { get; private set; }

        internal string Hint { get; private set; }

        internal string Width { get; private set; }

        internal string Options { get; private set; }

        internal string Unit { get; private set; }

        internal string Minimum { get; private set; }

        internal string Maximum { get; private set; }

        internal string Increment { get; private set; }

        internal string DecimalPlaces { get; private set; }

        internal string Multiplier { get; private set; }
    }
}
