namespace ModelLayer
{
}
