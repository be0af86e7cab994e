/*
 * Declares an attribute that takes a Type and stores nothing, since its constructor body is empty.
 */
using System;
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
