/*
 * Preparation for a straight jump. Entry removes control and corrects the side. Update then
 * samples the vertical directional at frame 3, and at frame 4 switches to the high or low straight
 * jump.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoPreparandoPuloReto : EstadoPersonagem
    {
        private bool puloAlto;

        public EstadoPreparandoPuloReto(Personagem personagem)
            : base("PreparandoPuloReto", "PuloAntecipa", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>() { "TrafCimaEmPe" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            CorrigirLado();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Only the input held at frame 3 counts. For example, releasing up on frame 4 still
            // gives PulandoRetoAlto.
            if (frameAtual == 3)
                puloAlto = GetDirecionalVerticalSegurado() == DirecionalSegurado.Cima;
            if (frameAtual == 4)
                personagem.ControladorEstados.TrocarEstado(puloAlto ? "PulandoRetoAlto" : "PulandoRetoBaixo", 1);
        }
    }
}
