using System;
using System.ComponentModel;

namespace Vector.DaVinci.ProjectMerge.Pages
{
    /// <summary>
    /// Lets an abstract control such as MasterPage be described and created as its concrete
    /// subclass, so the designer can open the pages derived from it.
    /// </summary>
    internal class ConcreteTypeProvider<TAbstract, TConcrete> : TypeDescriptionProvider
    {
        public ConcreteTypeProvider()
            : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        {
        }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            if (objectType == typeof(TAbstract))
            {
                return typeof(TConcrete);
            }
            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            if (objectType == typeof(TAbstract))
            {
                objectType = typeof(TConcrete);
            }
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
