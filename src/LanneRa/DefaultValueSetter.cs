using System.Linq;
using System.ComponentModel;

/// <summary>
/// Sets object's property with the DefaultValue attribute
/// in the constructor
/// </summary>
namespace LanneRa
{
    public class DefaultValueSetter
    {
        /// <summary>
        /// Sets default values for all the properties of the specified
        /// object that are decorated with a DefaultValue attribute
        /// </summary>
        /// <param name="obj">An instance object</param>
        public static void SetDefaultValues(object obj)
        {
            // TypeDescriptor, not plain reflection, so registered type descriptors decide which
            // properties are reset.
            PropertyDescriptorCollection var_Props = TypeDescriptor.GetProperties(obj);
            //var_Props is already filled with all the properties from the object.
            
            foreach (PropertyDescriptor var_Descriptor in var_Props)
            {
                // ResetValue writes the DefaultValue attribute's value, or calls a matching Reset
                // method; properties with neither are left unchanged.
                var_Descriptor.ResetValue(obj);
            }
        }
    }
}
