/*
 * Exposes static methods found by reflection as an expression operator. The overloads with a given
 * name and parameter count are collected once, either from constructor arguments or from XML
 * attributes in Configure. Execute picks one overload per call by the runtime types of its
 * arguments, converting the arguments when no overload matches exactly. Its precedence of 3 ranks
 * it with power, above multiply and divide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public class ReflectedStaticFunction : IOperator, IOperatorPrecedence, IConfigureFromNode
    {
        /// <summary>
        /// Candidate overloads, tried by Execute in the order GetRuntimeMethods returned them.
        /// </summary>
        private MethodInfo[] _methodInfos;
        private int _parameterCount;

        /// <summary>
        /// Parameterless, so OperatorRegistry can create it with Activator before Configure fills
        /// it in.
        /// </summary>
        public ReflectedStaticFunction() { }

        public ReflectedStaticFunction(MethodInfo methodInfo)
        {
            _methodInfos = new MethodInfo[] { methodInfo };
            _parameterCount = methodInfo.GetParameters().Length;
        }

        public ReflectedStaticFunction(Type type, String overloadedName, int parameterCount)
        {
            constructFrom(type, overloadedName, parameterCount);
        }

        private void constructFrom(Type type, String overloadedName, int parameterCount)
        {
            _parameterCount = parameterCount;
            List<MethodInfo> methods = new List<MethodInfo>();
            // GetRuntimeMethods also returns non-public and inherited methods; only the name and
            // the parameter count filter them.
            var methodInfos = type.GetRuntimeMethods().ToArray();
            for (int i = 0; i < methodInfos.Length; ++i)
            {
                if (methodInfos[i].Name == overloadedName && methodInfos[i].GetParameters().Length == parameterCount)
                {
                    methods.Add(methodInfos[i]);
                }
            }
            _methodInfos = methods.ToArray();
        }

        #region IOperator Member

        public int ParameterCount
        {
            get { return _parameterCount; }
        }

        public Object Execute(Object[] arguments)
        {
            // A wrong argument count, or no overload that fits, returns null instead of throwing.
            if (arguments != null && arguments.Length == _parameterCount)
            {
                MethodInfo methodInfo = null;

                for (int i = 0; i < _methodInfos.Length; ++i)
                {
                    ParameterInfo[] parameterInfos = _methodInfos[i].GetParameters();
                    int found = 0;
                    for (int p = 0; p < _parameterCount; p++)
                    {
                        // An exact match needs every argument's runtime type to equal the declared
                        // parameter type; an int argument does not match a long parameter.
                        if (parameterInfos[p].ParameterType == arguments[p].GetType())
                            found++;
                    }
                    if (found == _parameterCount)
                    {
                        methodInfo = _methodInfos[i];
                        break;
                    }
                }

                if (methodInfo == null)
                {
                    // Fallback: picks the first overload whose first parameter is the common type,
                    // then converts all arguments to that type. With overloads f(int, int) and
                    // f(double, double) and arguments (3, 2.5), nothing matches exactly, the
                    // common type is double, and f(3.0, 2.5) is called.
                    Type type1 = Notation.FindMostPreciseType(arguments);
                    for (int i = 0; i < _methodInfos.Length; ++i)
                    {
                        if (_methodInfos[i].GetParameters()[0].ParameterType == type1)
                        {
                            methodInfo = _methodInfos[i];
                            break;
                        }
                    }
                    if (methodInfo != null)
                    {
                        arguments = Notation.ConvertTypes(arguments, type1);
                    }
                }

                if (methodInfo != null)
                {
                    return methodInfo.Invoke(null, arguments);
                }
            }
            return null;
        }

        public int Precedence
        {
            get { return 3; }
        }

        #endregion

        #region IConfigure Implementation

        public void Configure(object document,XElement configElement)
        {
            Type type;
            String reflectedType = (String)configElement.Attribute("reflectedType");
            String reflectedMethod = (String)configElement.Attribute("reflectedMethod");
            int paramCount;
            // A missing or non-numeric parameterCount leaves paramCount at 0.
            int.TryParse((String)configElement.Attribute("parameterCount"), out paramCount);

            type = TypeHelper.GetType(reflectedType);
            // When TypeHelper.GetType returns null, no overloads are collected.
            if (type != null)
            {
                constructFrom(type, reflectedMethod, paramCount);
            }
        }

        #endregion
    }
}
