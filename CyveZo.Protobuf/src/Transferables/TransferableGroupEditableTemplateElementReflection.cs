/*
 * Builds, once per process, the protobuf file descriptor for the template content message from the
 * first file, a template element message with Type and Contents, and a template type enum, and
 * exposes it through Descriptor. The static constructor decodes an embedded base64 descriptor and
 * links it to the descriptors of five other reflection classes through
 * FileDescriptor.FromGeneratedCode. The content message's Descriptor property reads
 * MessageTypes[0] from the result, so message order here sets that index.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable_group/transferable_group_editable_template_element.proto</summary>
  public static class TransferableGroupEditableTemplateElementReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable_group/transferable_group_editable_template_element.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The first access runs the static constructor, so this never returns an unset value to
      // callers.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of the class. Reading each dependency's Descriptor property
    /// runs that class's static constructor first, so dependencies are built before this file.
    /// </summary>
    static TransferableGroupEditableTemplateElementReflection() {
      // Convert.FromBase64String throws FormatException if the concatenated text is not valid
      // base64, which makes the type's initialization fail.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ClN0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZWRpdGFibGVfdGVtcGxhdGVfZWxlbWVudC5wcm90bxIYdnJv",
            "aWRfY29yZS50cmFuc2ZlcmFibGVzGlB0cmFuc2ZlcmFibGVzL3RyYW5zZmVy",
            "YWJsZV9ncm91cC90cmFuc2ZlcmFibGVfZ3JvdXBfZWRpdGFibGVfY29sb3Jf",
            "ZWxlbWVudC5wcm90bxpfdHJhbnNmZXJhYmxlcy90cmFuc2ZlcmFibGVfZ3Jv",
            "dXAvdHJhbnNmZXJhYmxlX2dyb3VwX2VkaXRhYmxlX2JsZW5kc2hhcGVfdHJh",
            "bnNmb3JtX2VsZW1lbnQucHJvdG8aUHRyYW5zZmVyYWJsZXMvdHJhbnNmZXJh",
            "YmxlX2dyb3VwL3RyYW5zZmVyYWJsZV9ncm91cF9lZGl0YWJsZV9pbWFnZV9l",
            "bGVtZW50LnByb3RvGk90cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91",
            "cC90cmFuc2ZlcmFibGVfZ3JvdXBfZWRpdGFibGVfYm9vbF9lbGVtZW50LnBy",
            "b3RvGlB0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2Zl",
            "cmFibGVfZ3JvdXBfZWRpdGFibGVfZmxvYXRfZWxlbWVudC5wcm90byK2BAov",
            "VHJhbnNmZXJhYmxlR3JvdXBFZGl0YWJsZVRlbXBsYXRlQ29udGVudEVsZW1l",
            "bnQSCwoDa2V5GAEgASgJElgKDWNvbG9yX2VsZW1lbnQYBCABKAsyPy52cm9p",
            "ZF9jb3JlLnRyYW5zZmVyYWJsZXMuVHJhbnNmZXJhYmxlR3JvdXBFZGl0YWJs",
            "ZUNvbG9yRWxlbWVudEgAEnYKHWJsZW5kX3NoYXBlX3RyYW5zZm9ybV9lbGVt",
            "ZW50GAUgASgLMk0udnJvaWRfY29yZS50cmFuc2ZlcmFibGVzLlRyYW5zZmVy",
            "YWJsZUdyb3VwRWRpdGFibGVCbGVuZFNoYXBlVHJhbnNmb3JtRWxlbWVudEgA",
            "ElgKDWltYWdlX2VsZW1lbnQYBiABKAsyPy52cm9pZF9jb3JlLnRyYW5zZmVy",
            "YWJsZXMuVHJhbnNmZXJhYmxlR3JvdXBFZGl0YWJsZUltYWdlRWxlbWVudEgA",
            "ElYKDGJvb2xfZWxlbWVudBgHIAEoCzI+LnZyb2lkX2NvcmUudHJhbnNmZXJh",
            "Ymxlcy5UcmFuc2ZlcmFibGVHcm91cEVkaXRhYmxlQm9vbEVsZW1lbnRIABJY",
            "Cg1mbG9hdF9lbGVtZW50GAggASgLMj8udnJvaWRfY29yZS50cmFuc2ZlcmFi",
            "bGVzLlRyYW5zZmVyYWJsZUdyb3VwRWRpdGFibGVGbG9hdEVsZW1lbnRIAEIG",
            "CgRib2R5SgQIAhADSgQIAxAESgQICRAKItYBCihUcmFuc2ZlcmFibGVHcm91",
            "cEVkaXRhYmxlVGVtcGxhdGVFbGVtZW50Ek0KBHR5cGUYASABKA4yPy52cm9p",
            "ZF9jb3JlLnRyYW5zZmVyYWJsZXMuVHJhbnNmZXJhYmxlR3JvdXBFZGl0YWJs",
            "ZVRlbXBsYXRlVHlwZRJbCghjb250ZW50cxgCIAMoCzJJLnZyb2lkX2NvcmUu",
            "dHJhbnNmZXJhYmxlcy5UcmFuc2ZlcmFibGVHcm91cEVkaXRhYmxlVGVtcGxh",
            "dGVDb250ZW50RWxlbWVudCpqCiVUcmFuc2ZlcmFibGVHcm91cEVkaXRhYmxl",
            "VGVtcGxhdGVUeXBlEggKBE1lc2gQABILCgdPdmVybGF5EAESDQoJQWxwaGFN",
            "YXNrEAISDgoKQXR0YWNobWVudBADEgsKB0dsYXNzZXMQBEIjqgIgVlJvaWRD",
            "b3JlLlByb3RvYnVmLlRyYW5zZmVyYWJsZXNiBnByb3RvMw=="));
      // Passes the five dependency descriptors, then maps the CLR types. The enum array lists the
      // template type. Each message entry gives its class, its parser, its property names in field
      // order, and its oneof property names ("Body" for the content message). The message array
      // order defines the MessageTypes indices, with the content message at 0.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBlendshapeTransformElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableImageElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElementReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElementReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement.Parser, new[]{ "Key", "ColorElement", "BlendShapeTransformElement", "ImageElement", "BoolElement", "FloatElement" }, new[]{ "Body" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElement.Parser, new[]{ "Type", "Contents" }, null, null, null)
          }));
    }
    #endregion

  }
}
