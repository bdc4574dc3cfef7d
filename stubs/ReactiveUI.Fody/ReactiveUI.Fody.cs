// Заглушка ReactiveUI.Fody (нет в реестре): [Reactive] и ткач Fody.
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReactiveUI.Fody.Helpers
{
    public class ReactiveAttribute : Attribute
    {
    }
}

public class ModuleWeaver : BaseModuleWeaver
{
    public override void Execute()
    {
        var raise = ModuleDefinition.ImportReference(FindTypeDefinition("ReactiveUI.IReactiveObjectExtensions").Methods.Single(m => m.Name == "RaiseAndSetIfChanged"));
        var properties = ModuleDefinition.GetTypes().SelectMany(t => t.Properties)
            .Where(p => p.CustomAttributes.Any(a => a.AttributeType.Name == "ReactiveAttribute"));
        foreach (var property in properties)
        {
            var field = (FieldReference)property.GetMethod.Body.Instructions.Single(i => i.OpCode == OpCodes.Ldfld).Operand;
            var call = new GenericInstanceMethod(raise);
            call.GenericArguments.Add(property.DeclaringType);
            call.GenericArguments.Add(property.PropertyType);
            property.SetMethod.Body.Instructions.Clear();
            var il = property.SetMethod.Body.GetILProcessor();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldflda, field);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Ldstr, property.Name);
            il.Emit(OpCodes.Call, call);
            il.Emit(OpCodes.Pop);
            il.Emit(OpCodes.Ret);
        }
    }

    public override IEnumerable<string> GetAssembliesForScanning()
    {
        yield return "ReactiveUI";
    }
}
