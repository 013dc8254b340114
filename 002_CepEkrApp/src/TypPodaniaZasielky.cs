/*
 * Declares four values, each followed by its SPrilohami variant, numbered 0 to 3.
 */
namespace Cep.Ekr.App
{
    public enum TypPodaniaZasielky
    {
        Podanie,
        PodanieSPrilohami,
        Zasielky,
        ZasielkySPrilohami
    }
}
