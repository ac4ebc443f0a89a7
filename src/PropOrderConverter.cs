/*
 * Makes the property grid list an object's properties in ascending Order from
 * PropertyOrderAttribute, taking the descriptors from the base expandable converter and returning
 * them sorted in a read-only collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace FPUser
{
    internal class PropOrderConverter : ExpandableObjectConverter
    {
        private static Int32 GetOrder(PropertyDescriptor prop)
        {
            PropertyOrderAttribute attr = (PropertyOrderAttribute)prop.Attributes[typeof(PropertyOrderAttribute)];

            if (attr != null)
                return attr.Order;

            // Properties without the attribute sort ahead of every ordered one.
            return -1; //If we want the prop to be at the top, elsewise return 1000.
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = base.GetProperties(context, value, attributes);
			List<PropertyDescriptor> sorted = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in pdc)
            {
                sorted.Add(pd);
            }
			
			// List.Sort is not stable, so properties sharing an Order value may come out in any
			// relative order.
			sorted.Sort((x, y) => GetOrder(x).CompareTo(GetOrder(y)));
			
            return new PropertyDescriptorCollection(sorted.ToArray(), true);
        }
    }
}
