namespace RBD.Client.Common.Entity
{
}
