/*
 * Calls a public method chosen by name through reflection, with no argument, one argument or an
 * argument array; MethodObject pairs a target with a method name for the no-argument form.
 */
using System;
using System.Reflection;

public class MethodObject{
	public object obj;
	public string method;
}
public class StringMethod
{
    public StringMethod()
    {
    }
    public static void invoke(object obj, string methodName)
    {
        Type type = obj.GetType();
        // GetMethod finds only public methods, throws AmbiguousMatchException for an overloaded
        // name, and returns null for an unknown one.
        MethodInfo method = type.GetMethod(methodName);
        method.Invoke(obj, null);
    }
    public static void invoke(MethodObject mo)
    {
        Type type = mo.obj.GetType();
        MethodInfo method = type.GetMethod(mo.method);
        method.Invoke(mo.obj, null);
    }
	
    public static object invokeResult(object obj, string methodName, object arg)
    {
        Type type = obj.GetType();
        MethodInfo method = type.GetMethod(methodName);
        // Returns the method's return value, or null for a void method.
        return method.Invoke(obj, new object[] { arg });
    }
    public static void invoke(object obj, string methodName, object arg)
    {
        Type type = obj.GetType();
        MethodInfo method = type.GetMethod(methodName);
        method.Invoke(obj, new object[] { arg });
    }
    public static void invoke(object obj, string methodName, object[] args)
    {
        Type type = obj.GetType();
        MethodInfo method = type.GetMethod(methodName);
        method.Invoke(obj, args);
    }
}
