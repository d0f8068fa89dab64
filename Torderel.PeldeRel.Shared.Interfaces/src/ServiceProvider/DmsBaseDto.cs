/*
 * Base of the DTO classes DmsServiceProvider.GetDto hands out (through DmsDtoProxy, hence MarshalByRefObject): the
 * modified flag the proxy sets, the creation parameters, the AlterStates the data managers keep and the table named
 * by the class's DmsDataModelTableName attribute.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    using System;
    using System.Collections.Generic;
    using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public abstract class DmsBaseDto : MarshalByRefObject, IDmsBaseDto, IMappingInfoProvider, IStateAlterable, IInitializable, IModifiable
    {
        private IDictionary<string, string> _creationParams;
        private AlterStates _states = AlterStates.New;

        public bool Modified { get; private set; }

        public string TableName
        {
            get
            {
                var attribute = (DmsDataModelTableNameAttribute)Attribute.GetCustomAttribute(GetType(), typeof(DmsDataModelTableNameAttribute));
                return attribute != null ? attribute.TableName : null;
            }
        }

        public string GetParameterValue(string parameterKey)
        {
            string value;
            return _creationParams != null && _creationParams.TryGetValue(parameterKey, out value) ? value : null;
        }

        public void SetCreationParams(IDictionary<string, string> creationParams)
        {
            _creationParams = creationParams;
        }

        public void SetModified()
        {
            Modified = true;
        }

        public bool HasState(AlterStates state)
        {
            return (_states & state) == state;
        }

        public void SetState(AlterStates state)
        {
            _states |= state;
        }

        public void RemoveState(AlterStates state)
        {
            _states &= ~state;
        }
    }
}
