/*
 * Creates a new instance of a type, or of another object's runtime type, through its public
 * parameterless constructor.
 */
using System;
using System.Reflection;


public class TypeConstructor {

	public static object generate(Type type){
		ConstructorInfo ci=type.GetConstructor(new Type[]{});//获取类型T的构造函数，没有参数
		return ci.Invoke(new object[]{});
	}
	

	public static object generate(object typeObj){
		Type type =typeObj .GetType();
		ConstructorInfo ci=type.GetConstructor(new Type[]{});//获取类型T的构造函数，没有参数
		return ci.Invoke(new object[]{});
	}
}
