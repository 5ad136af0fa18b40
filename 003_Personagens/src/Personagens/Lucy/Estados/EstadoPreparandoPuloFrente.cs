/*
 * Jump wind-up: entry removes control and corrects facing. Each update advances physics, reads the
 * vertical hold on frame 3, and on frame 4 picks "PulandoFrenteAlto" if up was held, otherwise
 * "PulandoFrenteBaixo". "TrafCimaEmPe" is the only action that can interrupt it.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoPreparandoPuloFrente : EstadoPersonagem
    {
        public EstadoPreparandoPuloFrente(Personagem personagem)
            : base("PreparandoPuloFrente", "Pular00Prepara", personagem) { }

        /// <summary>
        /// Written on frame 3 and read on frame 4.
        /// </summary>
        private bool puloAlto;

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            ICollection<string> idsProximasAcoesPossiveis = new List<string>();
            idsProximasAcoesPossiveis.Add("TrafCimaEmPe");
            return idsProximasAcoesPossiveis;
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            CorrigirLado(false);
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            if (frameAtual == 3)
                puloAlto = GetDirecionalVerticalSegurado() == DirecionalSegurado.Cima;
            if (frameAtual == 4)
                personagem.ControladorEstados.TrocarEstado(puloAlto ? "PulandoFrenteAlto" : "PulandoFrenteBaixo", 1);
        }
    }
}
