/*
 * Loads and stores the user's key record. TryFillKey reads the stored KeyCode text, deserializes
 * it into a KeyCode and passes it to Load on the IKeyCode resolved from the container. Save writes
 * a new Base64-serialized KeyCode that holds only Region and RegionCode.
 */
namespace RBD.Client.Services
{

using System;

using BL;

using Domain;

using TORNETOR.Client.Dto.Interfaces;

using Interfaces;

public class UserKeyService : IUserKeyService
{
    public bool TryFillKey()
    {
        var key = UserKey.GetKey();

        // If there is no stored key record, nothing is loaded and the result is false.
        if (key == null) return false;

        var keyCode = Serializer.DeserializeFromText<KeyCode>(key.KeyCode);

        return Key.Load(keyCode);
    }

    private void ChangeDistribType(RBD.Common.Enums.DistribType distribType, KeyCode key)
    {
        key.GiaLicense = distribType.ToString();

        var keyText = Convert.ToBase64String(Serializer.Serialize(key));

        var userKey = UserKey.GetKey();

        userKey.KeyCode = keyText;

        userKey.Save();
    }

    public void Save()
    {
        // Only Region and RegionCode are copied, so any other KeyCode fields are not written to
        // the stored key.
        var keyText =
               Convert.ToBase64String(
                   Serializer.Serialize(new KeyCode { Region = Key.Region, RegionCode = Key.RegionCode }));
        var userKey = UserKey.GetKey();

        userKey.KeyCode = keyText;

        userKey.Save();
    }

    private IKeyCode Key 
    {
        get
        {
            return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
        }
    }

    private static ISerializer Serializer
    {
        get
        {
            return WinsdorContainer.GetContainer.Resolve<ISerializer>();
        }
    }
}

}
