using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    /// <summary>
    /// Standing block loop. It stays here while the opponent's current state is an attack, then
    /// moves to "DefenderEmPeFim".
    /// </summary>
    public class EstadoDefenderEmPeCiclo : EstadoPersonagem
    {
        public EstadoDefenderEmPeCiclo(Personagem personagem) : base("DefenderEmPeCiclo", "Defesa01", personagem) { }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "ContraAtacar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixadoCiclo",
                "DefenderEmPeInterromper",
                "Abaixar",
                "AndarFrente",
            };
        }

        /// <summary>
        /// EstadoAtual still holds the previous state here, which is what lets the check below
        /// detect a crouching block.
        /// </summary>
        protected override void OnInicializar()
        {
            // Veio do estado de defender abaixado?
            if (personagem.ControladorEstados.EstadoAtual is EstadoDefenderAbaixadoCiclo)
                FramesParaFicarControlavel = ((EstadoDefenderAbaixadoCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel;

            // Se não veio, apenas deixa o personagem livre para ações
            else FramesParaFicarControlavel = 0;


            // Torna o personagem controlável (se estiver na hora)
            personagem.EstaControlavel = (FramesParaFicarControlavel == 0);
        }


        /// <summary>
        /// Frames left before control returns. A value of 0 means the character is controllable.
        /// </summary>
        public int FramesParaFicarControlavel { get; set; }

        /// <summary>
        /// Each blocked hit locks control for 15 frames and restarts the block animation.
        /// </summary>
        protected override void OnDefendendo()
        {
            // Torna o personagem incontrolável
            personagem.EstaControlavel = false;

            // Atualiza a variável
            FramesParaFicarControlavel = 15;

            // Reinicia a animação
            personagem.Sprite.ControladorAnimacoes.ReiniciarAnimacao(false, 1);
        }

        public override void Update(int frameAtual)
        {
            // Atualiza a variável
            if (FramesParaFicarControlavel > 0)
            {
                // Control returns on the Update where this reaches 0. For example, 15 after a hit
                // gives control back 15 Updates later.
                FramesParaFicarControlavel--;

                // Deixa o personagem controlável
                if (FramesParaFicarControlavel == 0)
                    personagem.EstaControlavel = true;
            }


            // Move o personagem
            personagem.AtualizarFisica();


            // Corrige para olhar para o adversário
            CorrigirLado(false);


            // Chegou no fim da defesa, então volta para defender em pé fim
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
                personagem.ControladorEstados.TrocarEstado("DefenderEmPeFim");
        }
    }
}
