using UnityEngine;

public class IAPProductAttribute : PropertyAttribute
{
    // Custom Attribute to tag string variables
    // as IAP product codes
}
