namespace ElleTra
{
}
